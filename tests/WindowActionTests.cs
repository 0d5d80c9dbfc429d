using System;
using System.Linq;
using BelveNex.Plugins.Dissection.Binders;
using Xunit;

public class WindowActionTests
{
    [Fact]
    public void EachWindowStepIsDescribedAndSavedSoThatItLoadsBackTheSame()
    {
        var steps = new[]
        {
            "<AMWINDOW ACTIVITY=\"focus\" WINDOWTITLE=\"Notepad\" />",
            "<AMWINDOW ACTIVITY=\"close\" WINDOWCLASS=\"Notepad\" CLOSETYPE=\"force\" />",
            "<AMWINDOW ACTIVITY=\"information\" INCLUDEHIDDEN=\"YES\" RESULTDATASET=\"ds\" />",
            "<AMWINDOW ACTIVITY=\"hide\" WINDOWHANDLE=\"42\" />",
            "<AMWINDOW ACTIVITY=\"unhide\" WINDOWHANDLE=\"42\" INCLUDEHIDDEN=\"YES\" />",
            "<AMWINDOW ACTIVITY=\"move\" WINDOWTITLE=\"Calc\" PLACEMENT=\"center\" />",
            "<AMWINDOW ACTIVITY=\"resize\" WINDOWTITLE=\"Calc\" WIDTH=\"640\" HEIGHT=\"480\" />",
            "<AMWINDOW ACTIVITY=\"minimize\" WINDOWTITLE=\"Calc\" WINDOWTITLEVARIABLE=\"t\" />",
            "<AMWINDOW ACTIVITY=\"restore\" WINDOWTITLE=\"Calc\" WINDOWCLASSVARIABLE=\"c\" />",
            "<AMWINDOW ACTIVITY=\"maximize\" WINDOWTITLE=\"Calc\" WINDOWHANDLEVARIABLE=\"h\" />",
            "<AMWINDOW ACTIVITY=\"wait\" WINDOWTITLE=\"Save\" WINDOWACTION=\"close\" CHILDWINDOW=\"YES\" />",
            "<AMWINDOW ACTIVITY=\"window_exists\" WINDOWTITLE=\"Save\" WINDOWACTION=\"focus\" />",
            "<AMWINDOW ACTIVITY=\"windows\" INCLUDE=\"*pad\" EXCLUDE=\"x*\" RESULTVARIABLE=\"t\" SORT=\"descending\" />",
        };

        var described = steps.Select(Program.Describe).ToList();

        Assert.Equal("Bring the window with title \"Notepad\" to the front", described[0].Tagline);
        Assert.Equal("<AMWINDOW ACTIVITY=\"resize\" WINDOWTITLE=\"Calc\" ACCESSIBILITYENGINE=\"auto\" WIDTH=\"640\" HEIGHT=\"480\" />", described[6].Saved);
        Assert.Equal(13, described.Select(d => d.Tagline).Distinct().Count());
        foreach (var (tagline, saved) in described)
            Assert.Equal((tagline, saved), Program.Describe(saved));
    }

    [Fact]
    public void PropertyBindingsSurviveTheirStringForm()
    {
        var bindings = new[] { new ObjectPropertyBinding("Name", "Save \"as\" <&>|", true), new ObjectPropertyBinding("Class", "", false) };

        var back = DissectionBinder.ConvertStringToPropertyBindings(DissectionBinder.ConvertPropertyBindingsToString(bindings)).ToList();

        Assert.Equal(bindings.Select(b => (b.Name, b.Value, b.IsEnabled)), back.Select(b => (b.Name, b.Value, b.IsEnabled)));
    }

    [Fact]
    public void ObjectPropertySetsAreDescribedWhenTheWindowMustContainThem()
    {
        var sets = "<SETS><SET ENABLED=\"true\">" + DissectionBinder.ConvertPropertyBindingsToString(new[]
            { new ObjectPropertyBinding("Name", "OK", true), new ObjectPropertyBinding("Class", "Button", false) }) + "</SET></SETS>";
        var step = $"<AMWINDOW ACTIVITY=\"focus\" CONTAINSOBJECT=\"YES\" OBJECTPROPERTYSETS=\"{System.Security.SecurityElement.Escape(sets)}\" />";

        var (tagline, saved) = Program.Describe(step);

        Assert.Contains("Name \"OK\"", tagline);
        Assert.DoesNotContain("Button", tagline);
        Assert.Equal(tagline, Program.Describe(saved).Tagline);
    }

    [Fact]
    public void OldWindowStepsAreUpgraded()
    {
        var version = new Version(8, 0, 1);

        Assert.Equal("<AMWAIT ACTIVITY=\"window\" WINDOWACTION=\"background\" WINDOWTITLE=\"a\" ACCESSIBILITYENGINE=\"active\" CONTAINSOBJECT=\"YES\" />",
            Program.Upgrade("<AMWINDOW ACTIVITY=\"wait\" ACTION=\"background\" WINDOWTITLE=\"a\" CONTAINSOBJECT=\"YES\" />", version));
        Assert.Equal("<AMWINDOW ACTIVITY=\"focus\" OBJECTPROPERTYSETS=\"x\" ACCESSIBILITYENGINE=\"active\" />",
            Program.Upgrade("<AMWINDOW ACTIVITY=\"focus\" OBJECTPROPERTYSETS=\"x\" />", version));
        Assert.Equal("<AMWINDOW ACTIVITY=\"focus\" OBJECTPROPERTYSETS=\"Toolkit\" />",
            Program.Upgrade("<AMWINDOW ACTIVITY=\"focus\" OBJECTPROPERTYSETS=\"Toolkit\" />", version));
        Assert.Equal("<AMWINDOW ACTIVITY=\"close\" ACCESSIBILITYENGINE=\"ui_automation\" CONTAINSOBJECT=\"YES\" />",
            Program.Upgrade("<AMWINDOW ACTIVITY=\"close\" ACCESSIBILITYENGINE=\"ui_automation\" CONTAINSOBJECT=\"YES\" />", version));
    }

    [Fact]
    public void MovePlacementAndWaitTypeChooseTheTagline()
    {
        Assert.EndsWith("placing it at 10, 20", Program.Describe("<AMWINDOW ACTIVITY=\"move\" PLACEMENT=\"custom\" X=\"10\" Y=\"20\" />").Tagline);
        Assert.DoesNotContain("10", Program.Describe("<AMWINDOW ACTIVITY=\"move\" PLACEMENT=\"center\" X=\"10\" Y=\"20\" />").Tagline);
        Assert.NotEqual(Program.Describe("<AMWINDOW ACTIVITY=\"wait\" WINDOWACTION=\"open\" />").Tagline,
            Program.Describe("<AMWINDOW ACTIVITY=\"wait\" WINDOWACTION=\"background\" />").Tagline);
    }
}
