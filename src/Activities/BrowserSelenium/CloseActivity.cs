/*
 * Registers the browser close step and describes it by the session it closes.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1201, LabelResource = "ActivityLabelBrowserClose",
    TitleResource = "ActivityTitleBrowserClose", CategoryResource = "CategoryBrowser",
    KeywordsResource = "KeywordsBrowserClose")]
[Activity(Id = "close", BelongsTo = typeof(BrowserAction), BinderType = typeof(CloseBinder))]
public class CloseActivity : ActivityInfo
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        // The base description is appended first, and the session name then fills the close
        // tagline format.
        base.DescribeStep(args);
        var binder = (CloseBinder)args.Binder;
        args.Builder.AppendFormat(R.ActivityTaglineBrowserClose_f, binder.SessionName);
    }
}
