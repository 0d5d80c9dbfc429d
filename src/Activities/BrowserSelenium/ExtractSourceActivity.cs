/*
 * Registers the step that extracts a browser session's page source into a variable, and builds its
 * description.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1202, LabelResource = "ActivityLabelBrowserExtractSource",
    TitleResource = "ActivityTitleBrowserExtractSource", CategoryResource = "CategoryInformation",
    KeywordsResource = "KeywordsBrowserExtractSource")]
[Activity(Id = "exsource", BelongsTo = typeof(BrowserAction), BinderType = typeof(ExtractSourceBinder))]
public class ExtractSourceActivity : ActivityInfo
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        // After the base text, the session name and the result variable fill the tagline's first
        // and second placeholders.
        base.DescribeStep(args);
        var binder = (ExtractSourceBinder)args.Binder;
        args.Builder.AppendFormat(R.ActivityTaglineBrowserExtractSource_f, binder.SessionName, binder.ResultVariable);
    }
}
