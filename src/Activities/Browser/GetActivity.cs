/*
 * Registers the "getvalue" legacy browser activity, which reads an attribute from matched
 * elements. Its tagline changes with SingleMatch: one match stores the result in a variable, and
 * several matches store it in a dataset. The wording also includes the session and the search
 * criteria.
 */
using System;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "getvalue",
        BinderType = typeof(GetBinder),
        BelongsTo = typeof(BrowserLegacyAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserGet",
        TitleResource = "ActivityTitleBrowserGet",
        HelpId = 1006407,
        CategoryResource = "CategoryManipulation",
        KeywordsResource = "KeywordsBrowserGet" )]
    public class GetActivity : BrowserActivity
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            GetBinder binder = (GetBinder)args.Binder;
            // SingleMatch chooses both the format resource and the destination phrase, so the two
            // always agree. GetAttrDescription turns the attribute type and the specific attribute
            // name into text.
            args.Builder.AppendFormat(
                binder.SingleMatch ? R.ActivityTaglineBrowserGetSingle_f : R.ActivityTaglineBrowserGetMultiple_f,
                BrowserLegacyAction.GetAttrDescription(binder.AttributeType, binder.SpecificAttribute),
                binder.SingleMatch ? String.Format(R.ActivityTaglineBrowserVariable_f, binder.ResultVariable) : String.Format(R.ActivityTaglineBrowserDataset_f, binder.ResultDataset),
                binder.SessionName,
                GetSearchCriteria(binder)
                );
        }
    }
}
