/*
 * Checks the text Inspector.Draw writes for fields marked with ConditionalHide. Each InspectedPart
 * field carries one combination of attribute arguments and a distinct value. A test can then flip
 * the source fields, redraw through Inspect, and tell from the output whether that field was
 * shown, marked "(disabled)", or left out.
 */
using UnityEditor;
using UnityEngine;
using Xunit;

public class InspectedPart : MonoBehaviour
{
    public bool _source;
    public GameObject _target;
    [ConditionalHide("_source")] public int _plain = 1;
    [ConditionalHide("_source", true)] public int _hidden = 2;
    [ConditionalHide("_source", false, true)] public int _inverse = 3;
    [ConditionalHide("_target", true)] public int _byTarget = 4;
    /// <summary>
    /// Shown only while _source is true and _target is set; BothSourceFieldsMustHold takes each
    /// condition away in turn.
    /// </summary>
    [ConditionalHide("_source", true, ConditionalSourceField2 = "_target")] public int _both = 5;
    [ConditionalHide("_missing", true, true)] public int _lost = 6;
}

public class InspectorTests : GameTest
{
    private readonly InspectedPart _part;

    public InspectorTests()
    {
        _part = new GameObject("part").AddComponent<InspectedPart>();
    }

    private string Inspect()
    {
        // Clearing first leaves only this draw in the result; otherwise text from earlier draws in
        // the same test could still satisfy Contains.
        Output.GetStringBuilder().Clear();
        Inspector.Draw(_part);
        return Output.ToString();
    }

    [Fact]
    public void FalseSourceHidesWithHideInInspectorDisablesWithoutAndShowsInverse()
    {
        string shown = Inspect();
        Assert.Contains("  _plain: 1 (disabled)\n", shown);
        Assert.DoesNotContain("_hidden", shown);
        Assert.Contains("  _inverse: 3\n", shown);
        _part._source = true;
        shown = Inspect();
        Assert.Contains("  _plain: 1\n", shown);
        Assert.Contains("  _hidden: 2\n", shown);
        Assert.Contains("  _inverse: 3 (disabled)\n", shown);
    }

    [Fact]
    public void ObjectReferenceSourceHoldsWhenSet()
    {
        Assert.DoesNotContain("_byTarget", Inspect());
        _part._target = new GameObject("target");
        Assert.Contains("  _byTarget: 4\n", Inspect());
        // Unity's equality makes a destroyed object compare equal to null, so the reference source
        // stops holding and the field is hidden again.
        Object.Destroy(_part._target);
        Assert.DoesNotContain("_byTarget", Inspect());
    }

    [Fact]
    public void BothSourceFieldsMustHold()
    {
        _part._source = true;
        Assert.DoesNotContain("_both", Inspect());
        _part._target = new GameObject("target");
        Assert.Contains("  _both: 5\n", Inspect());
        _part._source = false;
        Assert.DoesNotContain("_both", Inspect());
    }

    [Fact]
    public void MissingSourceFieldWarnsAndShowsTheField()
    {
        string shown = Inspect();
        Assert.Contains("  _lost: 6\n", shown);
        Assert.Contains("[Warning] ConditionalHide on _lost: no field named _missing", shown);
    }
}
