/*
 * Describes the browser "duplicatetab" step, filed under the tab category. The attributes bind it
 * to DuplicateTabBinder under BrowserAction with resource-based labels, and DescribeStep adds a
 * tagline carrying the session name.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium
{
    [Activity(
        Id = "duplicatetab",
        BinderType = typeof(DuplicateTabBinder),
        BelongsTo = typeof(BrowserAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserDuplicateTab",
        TitleResource = "ActivityTitleBrowserDuplicateTab",
        HelpId = 1006921,
        CategoryResource = "CategoryTab",
        KeywordsResource = "KeywordsBrowserDuplicateTab" )]
    public class DuplicateTabActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The base description is written first, so anything it appends comes before the
            // tagline.
            base.DescribeStep(args);
            DuplicateTabBinder binder = (DuplicateTabBinder)args.Binder;
            args.Builder.AppendFormat(R.ActivityTaglineBrowserDuplicateTab, binder.SessionName);
        }
    }
}
