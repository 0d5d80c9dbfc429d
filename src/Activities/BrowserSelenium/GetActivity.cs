/*
 * Registers the step that reads an element attribute from a browser session, and describes it for
 * either one match or many.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Resources.Plugins.Web;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1204, LabelResource = "ActivityLabelBrowserGet",
    TitleResource = "ActivityTitleBrowserGet", CategoryResource = "CategoryManipulation",
    KeywordsResource = "KeywordsBrowserGet")]
[Activity(Id = "getvalue", BelongsTo = typeof(BrowserAction), BinderType = typeof(GetBinder))]
public class GetActivity : BrowserActivity
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        base.DescribeStep(args);

        var binder = (GetBinder)args.Binder;
        // SingleMatch picks both the tagline and the target phrase: a single match names a result
        // variable, and several matches name a result dataset. The attribute description, the
        // target phrase, the session and the search criteria fill the placeholders in that order.
        args.Builder.AppendFormat(
            binder.SingleMatch
                ? R.ActivityTaglineBrowserGetSingle_f
                : R.ActivityTaglineBrowserGetMultiple_f,
            BrowserAction.GetAttrDescription(binder.AttributeType, binder.SpecificAttribute),
            binder.SingleMatch
                ? string.Format(R.ActivityTaglineBrowserVariable_f, binder.ResultVariable)
                : string.Format(R.ActivityTaglineBrowserDataset_f, binder.ResultDataset), binder.SessionName,
            GetSearchCriteria(binder));
    }
}
