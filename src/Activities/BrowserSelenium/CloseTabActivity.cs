/*
 * Registers the "closetab" Selenium browser activity, whose tagline names the session whose active
 * tab is closed.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium
{
    [Activity(
        Id = "closetab",
        BinderType = typeof(CloseTabBinder),
        BelongsTo = typeof(BrowserAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserCloseTab",
        TitleResource = "ActivityTitleBrowserCloseTab",
        HelpId = 1006919,
        CategoryResource = "CategoryTab",
        KeywordsResource = "KeywordsBrowserCloseTab" )]
    public class CloseTabActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            CloseTabBinder binder = (CloseTabBinder)args.Binder;
            // Only the session is needed, because the active tab is the one affected.
            args.Builder.AppendFormat(R.ActivityTaglineBrowserCloseActiveTab_f, binder.SessionName);
        }
    }
}
