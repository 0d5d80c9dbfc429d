/*
 * Describes the browser "refresh" step in the navigation category. The attributes tie it to
 * RefreshBinder under BrowserAction and to resource strings, and DescribeStep appends text
 * formatted with the session name.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium
{
    [Activity(
        Id = "refresh",
        BinderType = typeof(RefreshBinder),
        BelongsTo = typeof(BrowserAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserRefresh",
        TitleResource = "ActivityTitleBrowserRefresh",
        HelpId = 1006924,
        CategoryResource = "CategoryNavigation",
        KeywordsResource = "KeywordsBrowserRefresh" )]
    public class RefreshActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            RefreshBinder binder = (RefreshBinder)args.Binder;
            // SessionName fills the format resource's placeholder. A null binder casts to null and
            // then fails here with NullReferenceException.
            args.Builder.AppendFormat(R.ActivitySDBrowserRefresh, binder.SessionName);
        }
    }
}
