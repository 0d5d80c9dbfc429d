/*
 * Registers the table extraction step, which derives from BrowserActivity so that its description
 * can include the element search criteria.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Resources.Plugins.Web;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1203, LabelResource = "ActivityLabelBrowserExtractTable",
    TitleResource = "ActivityTitleBrowserExtractTable", CategoryResource = "CategoryInformation",
    KeywordsResource = "KeywordsBrowserExtractTable")]
[Activity(Id = "extable", BelongsTo = typeof(BrowserAction), BinderType = typeof(ExtractTableBinder))]
public class ExtractTableActivity : BrowserActivity
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        base.DescribeStep(args);
        var binder = (ExtractTableBinder)args.Binder;

        // The placeholders take the session, the target dataset name and the search criteria text
        // from GetSearchCriteria, in that order.
        args.Builder.AppendFormat(R.ActivityTaglineBrowserExtractTable_f, binder.SessionName, binder.DatasetName,
            GetSearchCriteria(binder));
    }
}
