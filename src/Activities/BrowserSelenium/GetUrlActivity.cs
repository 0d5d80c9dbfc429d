/*
 * Registers the step that stores a browser session's current URL in a variable, and describes it.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Resources.Plugins.Web;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1271, LabelResource = "ActivityLabelBrowserGetUrl",
    TitleResource = "ActivityTitleBrowserGetUrl", CategoryResource = "CategoryInformation",
    KeywordsResource = "KeywordsBrowserGetUrl")]
[Activity(Id = "get_url", BelongsTo = typeof(BrowserAction), BinderType = typeof(GetUrlBinder))]
public class GetUrlActivity : ActivityInfo
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        base.DescribeStep(args);

        var binder = (GetUrlBinder)args.Binder;
        // The session name and the result variable are passed, in that order, to the URL tagline
        // format.
        args.Builder.AppendFormat(R.ActivityTaglineBrowserGetUrl_f, binder.SessionName, binder.ResultVariable);
    }
}
