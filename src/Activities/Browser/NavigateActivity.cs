/*
 * Registers the "navigate" legacy browser activity with NavigateBinder. Its tagline names the
 * session and the URL the session is sent to.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "navigate",
        BinderType = typeof(NavigateBinder),
        BelongsTo = typeof(BrowserLegacyAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserNavigate",
        TitleResource = "ActivityTitleBrowserNavigate",
        HelpId = 1006408,
        CategoryResource = "CategoryBrowser",
        KeywordsResource = "KeywordsBrowserNavigate" )]
    public class NavigateActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            NavigateBinder binder = (NavigateBinder)args.Binder;
            // Only the session and the URL appear; no search criteria are involved.
            args.Builder.AppendFormat(R.ActivityTaglineBrowserNavigate_f, binder.SessionName, binder.Url);
        }
    }
}
