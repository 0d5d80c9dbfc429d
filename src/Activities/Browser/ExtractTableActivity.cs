/*
 * Registers the "extable" legacy browser activity with ExtractTableBinder. Its tagline names the
 * session, the target dataset and the element search criteria, which come from the inherited
 * GetSearchCriteria.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "extable",
        BinderType = typeof(ExtractTableBinder),
        BelongsTo = typeof(BrowserLegacyAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserExtractTable",
        TitleResource = "ActivityTitleBrowserExtractTable",
        HelpId = 1006405,
        CategoryResource = "CategoryInformation",
        KeywordsResource = "KeywordsBrowserExtractTable" )]
    public class ExtractTableActivity : BrowserActivity
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            ExtractTableBinder binder = (ExtractTableBinder)args.Binder;
            // Arguments are session, dataset, then criteria; the format resource's placeholders
            // have to follow that order.
            args.Builder.AppendFormat(R.ActivityTaglineBrowserExtractTable_f, binder.SessionName, binder.DatasetName, GetSearchCriteria(binder));
        }
    }
}
