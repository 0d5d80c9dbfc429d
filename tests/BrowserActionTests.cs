using System.Linq;
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Plugins.Dissection.Shelob;
using Xunit;

public class BrowserActionTests
{
    private static T Load<T>(string step) where T : GenericBinder, new()
    {
        var p = AmlParam.Parse(step);
        var binder = new T();
        binder.Load(p, new HostContext(new BrowserAction().GetActivity(p.ActivityId)));
        return binder;
    }

    [Fact]
    public void EachWebBrowserStepIsDescribedAndSavedSoThatItLoadsBackTheSame()
    {
        var ids = Program.Actions.Single(a => a.Tag == "amwebbrowser").Activities.Select(a => a.Id).ToList();
        Assert.Equal(24, ids.Count);

        var described = ids.Select(id => Program.Describe($"<AMWEBBROWSER ACTIVITY=\"{id}\" SESSIONNAME=\"s\" HTMLID=\"x\" URL=\"http://127.0.0.1/\" BROWSER=\"chrome\" RESULTVARIABLE=\"v\" />")).ToList();

        Assert.Equal("Go back one page in session \"s\"", described[ids.IndexOf("back")].Tagline);
        Assert.Equal(24, described.Select(d => d.Tagline).Distinct().Count());
        foreach (var (tagline, saved) in described)
            Assert.Equal((tagline, saved), Program.Describe(saved));
    }

    [Theory]
    [InlineData("<AMWEBBROWSER ACTIVITY=\"open\" />", BrowserType.Chrome)]
    [InlineData("<AMWEBBROWSER ACTIVITY=\"open\" URL=\"http://127.0.0.1/\" />", BrowserType.InternetExplorer)]
    [InlineData("<AMWEBBROWSER ACTIVITY=\"open\" WINDOWHANDLEVARIABLE=\"h\" />", BrowserType.InternetExplorer)]
    [InlineData("<AMWEBBROWSER ACTIVITY=\"open\" URL=\" \" SESSIONNAME=\"s\" />", BrowserType.Chrome)]
    [InlineData("<AMWEBBROWSER ACTIVITY=\"open\" URL=\"http://127.0.0.1/\" BROWSER=\"edge\" />", BrowserType.Edge)]
    public void OpenChoosesTheBrowserOfOldStepsWithoutOne(string step, BrowserType expected)
    {
        Assert.Equal(expected, Load<OpenBinder>(step).BrowserType);
    }

    [Fact]
    public void OpenLoadsTheFinishLoadingFlagForTheBrowserOfTheStep()
    {
        var binder = Load<OpenBinder>("<AMWEBBROWSER ACTIVITY=\"open\" BROWSER=\"safari\" />");
        binder.Load(AmlParam.Parse("<AMWEBBROWSER ACTIVITY=\"open\" BROWSER=\"chrome\" FINISHLOADING=\"NO\" />"), new HostContext(new BrowserAction().GetActivity("open")));
        Assert.False(binder.FinishLoading);
    }

    [Fact]
    public void SearchCriteriaRoundTrip()
    {
        const string step = "<AMWEBBROWSER ACTIVITY=\"click\" PATH=\"/iframe[1]\" HTMLID=\"\" USEMATCH=\"3\" SESSIONNAME=\"s\"><HTMLATTRIBUTE NAME=\"class\" VALUE=\"go\" /></AMWEBBROWSER>";
        var binder = Load<TriggerBinder>(step);

        Assert.True(binder.IsFindByIdEnabled);
        Assert.False(binder.IsFindByNameEnabled);
        Assert.Equal(3, binder.RMatchIndex);
        Assert.Equal(("class", "go"), (binder.Attributes.Single().Name, binder.Attributes.Single().Value));

        var saved = Program.Describe(step).Saved;
        Assert.Contains("HTMLID=\"\" USEMATCH=\"3\"", saved);
        Assert.EndsWith("<HTMLATTRIBUTE NAME=\"class\" VALUE=\"go\" /></AMWEBBROWSER>", saved);
    }

    [Fact]
    public void SetKeepsAnEncryptedValueEncryptedAndHidden()
    {
        var context = new HostContext(new BrowserAction().GetActivity("setvalue"));
        var step = $"<AMWEBBROWSER ACTIVITY=\"setvalue\" SESSIONNAME=\"s\" HTMLID=\"pw\" VALUE=\"{context.Encrypt("s3cret")}\" />";

        var binder = Load<SetBinder>(step);
        Assert.True(binder.DisguiseValue);
        Assert.Equal("s3cret", binder.NewValue);

        var (tagline, saved) = Program.Describe(step);
        Assert.DoesNotContain("s3cret", tagline);
        Assert.Equal("s3cret", context.Decrypt(AmlParam.Parse(saved).GetString("VALUE")));
        Assert.Contains("\"plain\"", Program.Describe("<AMWEBBROWSER ACTIVITY=\"setvalue\" SESSIONNAME=\"s\" VALUE=\"plain\" />").Tagline);
    }

    [Fact]
    public void StateWaitsNoLongerWhenItsDelayIsEmpty()
    {
        Assert.Equal(0, Load<StateBinder>("<AMWEBBROWSER ACTIVITY=\"state\" WAITTIME=\"\" />").RDelayTime);
        Assert.Equal(7, Load<StateBinder>("<AMWEBBROWSER ACTIVITY=\"state\" WAITTIME=\"7\" />").RDelayTime);
        Assert.Throws<ParameterOutOfRangeException>(() => Load<StateBinder>("<AMWEBBROWSER ACTIVITY=\"state\" WAITTIME=\"soon\" />").RDelayTime);
    }

    [Fact]
    public void CheckKeepsTheExpressionOnlyForTheConditionalModes()
    {
        Assert.Equal("a > 1", Load<CheckBinder>("<AMWEBBROWSER ACTIVITY=\"check\" CHECKACTIONMODE=\"3\" EXPRESSION=\"a &gt; 1\" />").CheckIfText);
        Assert.Equal("b", Load<CheckBinder>("<AMWEBBROWSER ACTIVITY=\"check\" CHECKACTIONMODE=\"4\" EXPRESSION=\"b\" />").UncheckIfText);
        Assert.DoesNotContain("EXPRESSION", Program.Describe("<AMWEBBROWSER ACTIVITY=\"check\" CHECKACTIONMODE=\"2\" EXPRESSION=\"b\" />").Saved);
    }
}
