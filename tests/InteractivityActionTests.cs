using System.Linq;
using BelveNex.Plugins;
using BelveNex.Plugins.ActiveAccessibility;
using BelveNex.Plugins.Dissection;
using BelveNex.Plugins.Dissection.Binders.Interactivity;
using Xunit;

public class InteractivityActionTests
{
    [Fact]
    public void EachInteractivityStepIsDescribedAndSavedSoThatItLoadsBackTheSame()
    {
        var ids = Program.Actions.Single(a => a.Tag == "aminteract").Activities.Select(a => a.Id).ToList();
        Assert.Equal(14, ids.Count);

        var described = ids.Select(id => Program.Describe($"<AMINTERACT ACTIVITY=\"{id}\" WINDOWTITLE=\"App\" RESULTVARIABLE=\"v\" />")).ToList();

        Assert.Equal("Get the text of the object with title \"App\" and store it in variable \"v\"", described[0].Tagline);
        Assert.Equal(14, described.Select(d => d.Tagline).Distinct().Count());
        foreach (var (tagline, saved) in described)
            Assert.Equal((tagline, saved), Program.Describe(saved));
    }

    [Fact]
    public void ObsoleteObjectNotationIsReadAsPropertiesAndSavedInTheNewForm()
    {
        var binder = new BamInteractivityBinder();
        binder.Load(AmlParam.Parse("<AMINTERACT ACTIVITY=\"press\" OBJECTNAME=\"OK\" CHECKOBJECTNAME=\"YES\" OBJECTCLASS=\"Button\" OBJECTX=\"5\" CHECKOBJECTPOSITION=\"YES\" />"), null);

        Assert.Equal(new[] { ("Name", "OK"), ("X", "5"), ("Y", null) },
            binder.RGetMatchRules().Select(r => (r.Name, r.Value)));

        var saved = new AmlParam("AMINTERACT", "press");
        binder.Save(saved, null);
        Assert.False(saved.Has("OBJECTNAME"));
        var reloaded = new BamInteractivityBinder();
        reloaded.Load(saved, null);
        Assert.Equal(binder.ObjectProperties.Select(p => (p.Name, p.Value ?? "", p.IsEnabled)), reloaded.ObjectProperties.Select(p => (p.Name, p.Value, p.IsEnabled)));
    }

    [Fact]
    public void FocusAlwaysUsesUIAutomationOtherActivitiesKeepTheirEngine()
    {
        Assert.Contains("ACCESSIBILITYENGINE=\"ui_automation\"", Program.Describe("<AMINTERACT ACTIVITY=\"focus\" ACCESSIBILITYENGINE=\"active\" />").Saved);
        Assert.Contains("ACCESSIBILITYENGINE=\"active\"", Program.Describe("<AMINTERACT ACTIVITY=\"press\" ACCESSIBILITYENGINE=\"active\" />").Saved);
    }

    [Fact]
    public void ListAndTreeSelectionModesChooseTheTagline()
    {
        Assert.EndsWith("the item at index 3", Program.Describe("<AMINTERACT ACTIVITY=\"select_list_item\" ACTION=\"index\" ITEMTEXT=\"3\" />").Tagline);
        Assert.EndsWith("all items", Program.Describe("<AMINTERACT ACTIVITY=\"select_list_item\" ACTION=\"all\" ITEMTEXT=\"3\" />").Tagline);
        Assert.StartsWith("Select the last item with text \"a\"", Program.Describe("<AMINTERACT ACTIVITY=\"select_tree_item\" ACTION=\"last_selection\" ITEMTEXT=\"a\" />").Tagline);
        Assert.Throws<ParameterOutOfRangeException>(() => Program.Describe("<AMINTERACT ACTIVITY=\"select_tree_item\" ACTION=\"middle\" />"));
    }

    [Theory]
    [InlineData(AAAction.Check, ROLE.RADIOBUTTON, ROLE.PUSHBUTTON)]
    [InlineData(AAAction.LoopListItems, ROLE.LIST, ROLE.OUTLINE)]
    [InlineData(AAAction.SetSelectedTreeItem, ROLE.OUTLINE, ROLE.LIST)]
    [InlineData(AAAction.GetText, ROLE.IPADDRESS, ROLE.GRAPHIC)]
    [InlineData(AAAction.Press, ROLE.GRAPHIC, ROLE.STATICTEXT)]
    [InlineData(AAAction.Select, ROLE.OUTLINEITEM, ROLE.LIST)]
    [InlineData(AAAction.SetText, ROLE.CELL, ROLE.STATICTEXT)]
    public void SupportsActionMatchesTheRolesOfEachAction(AAAction action, ROLE matching, ROLE other)
    {
        Assert.True(new AAObject { Role = matching }.SupportsAction(action));
        Assert.False(new AAObject { Role = other }.SupportsAction(action));
        Assert.True(new AAObject { Role = other }.SupportsAction(AAAction.MoveMouseTo));
    }
}
