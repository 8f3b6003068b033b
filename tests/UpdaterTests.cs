/*
 * Exercises the script version checker. About ten seconds after login it asks the server for the
 * code version; when the server's version is newer, it downloads the scripts file, checks it and
 * saves it under the persistent data path with a config file beside it. The config holds the file
 * size, a counter and the app version, and on start the checker either keeps the file or deletes
 * both files and restarts. Failed downloads are retried up to seven requests in all, after which a
 * tip shows and the app quits. After a good download, returning to normal mode asks the player to
 * restart.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.DllUpdate;
using Assets.Scripts.General;
using Assets.Scripts.UI;
using Assets.Scripts.UI.Base;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UpdaterTests : ServerTest
{
    private static string Saved(string name)
    {
        return Path.Combine(Application.persistentDataPath, name);
    }

    /// <summary>
    /// Counts literal occurrences of the text in the captured output. Regex.Escape keeps characters
    /// such as dots from acting as pattern symbols.
    /// </summary>
    private int Count(string text)
    {
        return Regex.Matches(Output.ToString(), Regex.Escape(text)).Count;
    }

    private static string FormText(BaseForm form)
    {
        // Single throws unless the form holds exactly one Text, inactive ones included, so the
        // dialogs checked with it must have exactly one label.
        return form.GetComponentsInChildren<Text>(true).Single().text;
    }

    [Fact]
    public void AfterLoginAHigherVersionIsDownloadedAndUnpacked()
    {
        Add<ScriptVersionChecker>();
        Login();
        // The version question goes out about ten seconds after login. At 9.8 seconds nothing is
        // saved; by 10.1 the saved file matches the server's copy byte for byte.
        Engine.Wait(9.8f);
        Assert.False(File.Exists(Saved("ScriptsData.dat")));
        Engine.Wait(0.3f);
        byte[] served = File.ReadAllBytes(Path.Combine(GameServer.Server.DefaultDataDir, "ScriptsData.dat"));
        Assert.Equal(served, File.ReadAllBytes(Saved("ScriptsData.dat")));
        string[] config = File.ReadAllLines(Saved("config"));
        // The lines after the first hold the saved size, a counter of 0 and the running app
        // version.
        Assert.Equal(new[] { served.Length.ToString(), "0", Application.version }, config.Skip(1));
    }

    [Fact]
    public void TheCurrentVersionDownloadsNothingAndIsAskedEveryMinute()
    {
        Server.Player["codeVersion"] = ScriptVersionChecker.CurrentVersion;
        Login();
        // Over 70 seconds the version is asked at about 10 seconds and again a minute later, two
        // questions in all, with no download because the versions match.
        Engine.Wait(70.1f);
        Assert.Equal(2, Count("[Server] codeVersion"));
        Assert.Equal(0, Count("GET scripts"));
        Assert.False(File.Exists(Saved("ScriptsData.dat")));
    }

    [Fact]
    public void ASceneChangeCancelsTheCheck()
    {
        Login();
        // Loading another scene before the ten-second mark stops the pending question.
        SceneManager.LoadScene("Main");
        Engine.Wait(11f);
        Assert.Equal(0, Count("codeVersion"));
    }

    [Fact]
    public void ABadFileIsNotKeptAndIsFetchedAgainUpToTheLimit()
    {
        ScriptVersionChecker checker = Add<ScriptVersionChecker>();
        checker.SetServerUrl(Server.Address + "/scripts/ScriptsData.dat");
        // Version 69 arriving as the answer starts the download at once, without the ten-second
        // wait.
        Call(checker, "OnServerCodeVersionBack", 0, JsonMapper.ToObject("[69]"));
        Engine.Wait(0.1f);
        Assert.True(Count("GET scripts/ScriptsData.dat") > 1);
        // The download started again is still loading, so no further version answer starts one.
        Assert.False(checker.CompareVersion(69));
        Assert.Contains("[Error] System.IO.InvalidDataException", Output.ToString());
        Assert.False(File.Exists(Saved("ScriptsData.dat")));
        Assert.False(File.Exists(Saved("config")));
        Assert.DoesNotContain("存储空间不足", Output.ToString());

        // With SdCardSize set to 2, saving three bytes fails and shows the storage tip.
        PayControl.SdCardSize = 2;
        Assert.False((bool)Call(checker, "SaveAssets", new byte[] { 1, 2, 3 }));
        Assert.Contains("[Tip] 存储空间不足，请清理！！！", Output.ToString());
        // Ten seconds later the retries have stopped at seven requests, the failure tip has shown
        // and the app has quit.
        Engine.Wait(10f);
        Assert.Equal(7, Count("GET scripts/ScriptsData.dat"));
        Assert.Contains("[Tip] 数据更新失败", Output.ToString());
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void RepeatedFailedDownloadsTipAndQuitAfterFiveSeconds()
    {
        ScriptVersionChecker checker = Add<ScriptVersionChecker>();
        checker.SetServerUrl(Server.Address + "/scripts/Missing.lzma");
        Call(checker, "OnServerCodeVersionBack", 0, JsonMapper.ToObject("[69]"));
        // Seven 404 requests and the failure tip all come within four seconds, but quitting waits;
        // 1.5 seconds later the app has quit.
        Engine.Wait(4f);
        Assert.Equal(7, Count("GET scripts/Missing.lzma -> 404"));
        Assert.Contains("[Tip] 数据更新失败", Output.ToString());
        Assert.False(Application.isQuitting);
        Engine.Wait(1.5f);
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void AfterADownloadEnteringLevelNormalAsksToRestart()
    {
        Login();
        // Waits past the ten-second check so that a download completes.
        Engine.Wait(10.1f);
        UIManager ui = MonoBehaviourSingleton<UIManager>.Instance;
        ui.ShowForm(UIFormId.UIMainForm);
        // Boss mode does not prompt. Only the switch to normal mode puts the restart dialog on
        // top, and OK restarts through the SDK and quits.
        MonoBehaviourSingleton<GameManager>.Instance.SetGameMode(GameMode.LevelBoss);
        Assert.Equal(UIFormId.UIMainForm, ui.TopForm.FormId);
        MonoBehaviourSingleton<GameManager>.Instance.SetGameMode(GameMode.LevelNormal);
        Assert.Equal(GameConst.StringRestartApp, FormText(ui.TopForm));
        ui.TopForm.OnClick(new GameObject("OK"));
        Assert.Contains("[SDK] restartApplication()", Output.ToString());
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void ACoveredMainFormAsksToRestartWhenItIsInFrontAgain()
    {
        // Reports a successful download directly, without any version check.
        Call(Add<ScriptVersionChecker>(), "OnDllDownLoadBack", 0);
        UIManager ui = MonoBehaviourSingleton<UIManager>.Instance;
        ui.ShowForm(UIFormId.UIMainForm);
        // Another dialog covers the main form, so the restart prompt waits until that dialog is
        // cancelled. Cancelling the restart prompt itself still quits.
        ui.ShowForm(UIFormId.UIConfirmForm, "Another question", null, null);
        MonoBehaviourSingleton<GameManager>.Instance.SetGameMode(GameMode.LevelNormal);
        Assert.Equal("Another question", FormText(ui.TopForm));
        ui.TopForm.OnClick(new GameObject("Cancel"));
        Assert.Equal(GameConst.StringRestartApp, FormText(ui.TopForm));
        ui.TopForm.OnClick(new GameObject("Cancel"));
        Assert.True(Application.isQuitting);
    }

    /// <summary>
    /// With no config, the old file is deleted without a restart. A counter of 2 drops to 1 and the
    /// file is kept. A config of only two lines, or a counter of 0, deletes both files and
    /// restarts.
    /// </summary>
    [Theory]
    [InlineData(null, null, false)]
    [InlineData("5\n171\n2\n1.0.0", "1", false)]
    [InlineData("5\n171", null, true)]
    [InlineData("5\n171\n0\n1.0.0", null, true)]
    public void WakingChecksTheScriptsIdentity(string config, string count, bool restarts)
    {
        File.WriteAllText(Saved("ScriptsData.dat"), "old scripts");
        if (config != null)
        {
            File.WriteAllText(Saved("config"), config);
        }
        Add<ScriptVersionChecker>();
        Assert.Equal(restarts, Application.isQuitting);
        Assert.Equal(restarts, Output.ToString().Contains("[SDK] restartApplication()"));
        Assert.Equal(count != null, File.Exists(Saved("ScriptsData.dat")));
        if (count != null)
        {
            Assert.Equal(new[] { "5", "171", count, Application.version }, File.ReadAllLines(Saved("config")));
        }
        else
        {
            Assert.False(File.Exists(Saved("config")));
        }
    }
}
