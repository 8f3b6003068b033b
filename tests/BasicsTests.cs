/*
 * Tests for the game's config tables, transform helpers, small behaviours and top-down camera.
 * Each case builds on GameTest, so it starts from a reset engine with console output captured.
 * Objects come from placeholder prefabs through Add, private serialized fields are written by
 * reflection with Set, and time moves forward only through Engine.Step and Engine.Wait. The tests
 * then check the resulting object state or the printed output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.DCamera;
using Assets.Scripts.General;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Covers table loading, both through DataManager waking and through a direct
/// Common.ConfigManager.LoadAll, and what each table does with a missing key.
/// </summary>
public class ConfigTests : GameTest
{
    [Fact]
    public void DataManagerLoadsTablesWhenItWakes()
    {
        // No load call is made here: the tables are expected to be read when the DataManager
        // placeholder wakes during Add.
        Add<DataManager>();
        Assert.Equal(10, GameConfig.MaxRebornBallCount);
        Assert.Equal(1000L, GameConfig.RebornBallExp);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, GameConfigConfig.GetKeys());
    }

    [Fact]
    public void TablesAreKeyedByTheirFirstField()
    {
        // Switches the table source to the test Data folder. GameTest's constructor restores
        // Resources.Root before the next test, so the change does not leak.
        Resources.Root = DataDir;
        Common.ConfigManager.LoadAll();
        Assert.Equal(100, ExtendedBackpackConfig.Get(5).Price);
        Assert.Equal("Ming", LoginRndNameConfig.Get("Li").Name2);
        Assert.Equal(2, ExtendedBackpackConfig.GetValues().Length);
    }

    [Fact]
    public void UnknownKeyLogsAndGivesNullExceptForTheThrowingTables()
    {
        // This case runs on the default Resources root, so these tables come from the build's own
        // files.
        Common.ConfigManager.LoadAll();
        // Missing keys split two ways: FundConfig logs the id and gives null, while GradeConfig
        // and the string-keyed LoginRndNameConfig throw KeyNotFoundException.
        Assert.Null(FundConfig.Get(99));
        Assert.Contains("FundConfig not contains Id:99", Output.ToString());
        Assert.Throws<KeyNotFoundException>(() => GradeConfig.Get(99));
        Assert.Throws<KeyNotFoundException>(() => LoginRndNameConfig.Get("nobody"));
    }
}

public class HelperTests : GameTest
{
    [Fact]
    public void ExtraTransformSetsOneAxisOfWorldAndLocalValues()
    {
        var parent = new GameObject("parent");
        var child = new GameObject("child");
        // Passing false keeps the child's local values, so the child starts at local zero under
        // the parent.
        child.transform.SetParent(parent.transform, false);
        parent.transform.SetX(1f);
        child.transform.SetLocalX(2f);
        child.transform.SetY(5f);
        child.transform.SetLocalRotateZ(30f);
        parent.transform.SetRotateZ(10f);
        // World X is parent 1 plus local 2, which gives 3. SetY(5) with the parent at y 0 leaves
        // local Y at 5, and the world Z angle is parent 10 plus local 30, which gives 40.
        Assert.Equal(3f, child.transform.GetX());
        Assert.Equal(2f, child.transform.GetLocalX());
        Assert.Equal(5f, child.transform.GetLocalY());
        Assert.Equal(40f, child.transform.GetRotateZ());
        Assert.Equal(30f, child.transform.GetLocalRotateZ());
        Assert.Equal(0f, child.transform.GetZ());
    }

    [Fact]
    public void GetAbsMakesEveryAxisPositive()
    {
        Vector3 v = new Vector3(-1f, 2f, -3f).GetAbs();
        Assert.Equal((1f, 2f, 3f), (v.x, v.y, v.z));
    }

    [Fact]
    public void CacheBehavioursCacheTransformAndGameObject()
    {
        // Add names the placeholder after the type, so these are the game's cache behaviours
        // attached to blank objects.
        var cached = Add<CacheMonoBehaviour>();
        Assert.Same(cached.transform, cached.CacheTransform);
        Assert.Same(cached.gameObject, cached.CacheGameObject);
        var plain = Add<CacheTransformMonoBehaviour>();
        Assert.Same(plain.transform, plain.CacheTransform);
    }

    [Fact]
    public void DontDestroyOnLoadOutlivesASceneLoad()
    {
        // The placeholder named DontDestroyOnLoad is expected to carry a game behaviour that keeps
        // its object across scene loads; "other" has no such behaviour.
        GameObject kept = Add("DontDestroyOnLoad");
        GameObject other = new GameObject("other");
        SceneManager.LoadScene("Main");
        // A GameObject converts to false once destroyed, so these asserts check which object
        // survived LoadScene.
        Assert.True(kept);
        Assert.False(other);
    }

    [Fact]
    public void DestroyGameObjectInTimeWaitsForItsTime()
    {
        var timed = Add<DestroyGameObjectInTime>();
        timed.DestroyTime = 2f;
        // At 1.9 s the object is still short of DestroyTime 2. The extra 0.2 s brings the total to
        // 2.1 s, which is past it.
        Engine.Wait(1.9f);
        Assert.True(timed.gameObject);
        Engine.Wait(0.2f);
        Assert.False(timed.gameObject);
    }

    [Fact]
    public void DelayLoaderPutsTheLoadedObjectUnderItselfThenGoes()
    {
        var loader = Add<DelayLoader>();
        // The private _loadPath is set before any frame runs, so the loader sees it on its first
        // update.
        Set(loader, "_loadPath", "Effects/Sparkle");
        Engine.Wait(0.9f);
        Assert.Equal(0, loader.transform.childCount);
        Engine.Wait(0.2f);
        // The loaded object is named Sparkle because Prefab.Template names a placeholder after the
        // last part of its path. The loader itself is expected to be gone by this point.
        Assert.Equal("Sparkle", loader.transform.GetChild(0).name);
        Assert.False(loader);
    }

    [Fact]
    public void TheExampleSetsAnAddedPrefabsSavedFieldsBeforeItWakes()
    {
        // The commands file sits in the per-test persistentDataPath, which Dispose deletes.
        string file = Path.Combine(Application.persistentDataPath, "commands.txt");
        // With _delay 2.5, nothing is loaded at 2.4 s, and the Sparkle object is loaded by 2.6 s.
        File.WriteAllLines(file, new[] { "add DelayLoader", "set _loadPath Effects/Sparkle", "set _delay 2.5", "wait 2.4", "print", "wait 0.2", "print" });
        Program.Main(new[] { file });
        // Splitting on the second wait command separates what was printed before 2.6 s from what
        // was printed after.
        string[] prints = Output.ToString().Split("> wait 0.2");
        Assert.DoesNotContain("  Sparkle", prints[0]);
        Assert.Contains("  Sparkle", prints[1]);
    }

    [Fact]
    public void DoubleClickFiresOnlyOnASecondTap()
    {
        int clicks = 0;
        DoubleClickHandler.Instance.OnDoubleClick = () => clicks++;
        Input.SetTouches(1);
        Engine.Step();
        Assert.Equal(0, clicks);
        // After the second touch state, two frames are stepped before the count is checked.
        Input.SetTouches(2, 1);
        Engine.Step();
        Engine.Step();
        Assert.Equal(1, clicks);
        // Holding the touches afterwards must not count as another tap.
        Input.HoldTouches(2);
        Engine.Step();
        Assert.Equal(1, clicks);
    }
}

public class CameraTests : GameTest
{
    private TopDownCamera _camera;
    private GameObject _target;

    public CameraTests()
    {
        _target = new GameObject("Player");
        // The template is a placeholder carrying TopDownCamera. A Camera is added to the template
        // before Instantiate, so the instance is expected to carry one too; the size tests read it
        // from there.
        GameObject template = Resources.Load<GameObject>("TopDownCamera");
        template.AddComponent<Camera>();
        _camera = UnityEngine.Object.Instantiate(template).GetComponent<TopDownCamera>();
        _camera.Target = _target.transform;
        // These offsets are private fields, so they are set by reflection to give known numbers
        // for the tests below.
        Set(_camera, "_normalOffset", new Vector3(0f, 5f, -5f));
        Set(_camera, "_worldBossOffset", new Vector3(0f, 9f, -9f));
    }

    [Fact]
    public void FollowsTheTargetWithSmoothing()
    {
        _target.transform.position = new Vector3(2f, 0f, 1f);
        _camera.ChangeNormalOffset();
        Engine.Step();
        Assert.InRange(_camera.transform.position.x, 0.1f, 1.9f);
        Engine.Wait(3f);
        Vector3 p = _camera.transform.position;
        // The target at (2, 0, 1) plus the normal offset (0, 5, -5) gives (2, 5, -4). Rounding to
        // two places absorbs what smoothing leaves after 3 s.
        Assert.Equal((2f, 5f, -4f), ((float)Math.Round(p.x, 2), (float)Math.Round(p.y, 2), (float)Math.Round(p.z, 2)));
    }

    [Fact]
    public void HoldsAnAxisWhoseTargetValueIsOutOfBounds()
    {
        _target.transform.position = new Vector3(10f, 0f, 1f);
        _camera.ChangeWorldBossOffset();
        Engine.Wait(3f);
        // With the world boss offset (0, 9, -9) and the target at x 10, X stays at 0 because that
        // target value is out of bounds. Z is still followed: 1 - 9 = -8.
        Assert.Equal(0f, _camera.transform.position.x);
        Assert.Equal(-8f, (float)Math.Round(_camera.transform.position.z, 2));
        // Moving the target to z 10 is expected to put both axes out of bounds, so the whole
        // position must stay where it was.
        _target.transform.position = new Vector3(10f, 0f, 10f);
        Vector3 before = _camera.transform.position;
        Engine.Wait(1f);
        Assert.Equal(before, _camera.transform.position);
    }

    [Fact]
    public void ACoroutineStartedDuringAFrameResumesInTheNextFrame()
    {
        // Invoke with zero delay is expected to run ChangeWorldBossSize in this Step. The size
        // coroutine it starts first moves the size one frame later.
        _camera.Invoke("ChangeWorldBossSize", 0f);
        Engine.Step();
        Assert.Equal(5.06, _camera.GetComponent<Camera>().orthographicSize, 3);
    }

    [Fact]
    public void SizeMovesTowardItsTargetOverFrames()
    {
        _target.transform.position = new Vector3(0f, 0f, 0f);
        Camera cam = _camera.GetComponent<Camera>();
        _camera.ChangeWorldBossSize();
        Engine.Step();
        // One frame moves the size only part way above 5, and 5 s brings it close to 6. Switching
        // to the normal size then brings it to about 4.5.
        Assert.InRange(cam.orthographicSize, 5.001f, 5.9f);
        Engine.Wait(5f);
        Assert.InRange(cam.orthographicSize, 5.9f, 6f);
        _camera.ChangeNormalSize();
        Engine.Wait(5f);
        Assert.InRange(cam.orthographicSize, 4.5f, 4.6f);
    }
}
