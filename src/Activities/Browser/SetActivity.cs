/*
 * Registers the "setvalue" legacy browser activity, which writes a new value into an attribute of
 * matched elements. The activity attribute sets "VALUE" as its default attribute. The tagline
 * names the attribute, the value, the session and the search criteria, and SetAllMatches chooses
 * between the single and multiple wording.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "setvalue",
        BinderType = typeof(SetBinder),
        BelongsTo = typeof(BrowserLegacyAction),
        DefaultAttribute = "VALUE",
        EvaluateDefaultAttribute = true,
        ExpandRuntimeAttributes = true,
        UseCDATA = true
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserSet",
        TitleResource = "ActivityTitleBrowserSet",
        HelpId = 1006410,
        CategoryResource = "CategoryManipulation",
        KeywordsResource = "KeywordsBrowserSet" )]
    public class SetActivity : BrowserActivity
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            SetBinder binder = (SetBinder)args.Binder;
            // Both branches pass identical arguments; only the format resource differs, so any
            // argument change has to be made in both.
            if (binder.SetAllMatches)
            {
                args.Builder.AppendFormat(R.ActivityTaglineBrowserSetMultiple_f,
                    BrowserLegacyAction.GetAttrDescription(binder.AttributeType, binder.SpecificAttribute),
                    binder.DisguiseValue ? R.ActivityTaglineBrowserSetDisguisedValue : "\"" + binder.NewValue + "\"",
                    binder.SessionName,
                    GetSearchCriteria(binder));
            }
            else
            {
                args.Builder.AppendFormat(R.ActivityTaglineBrowserSetSingle_f,
                    BrowserLegacyAction.GetAttrDescription(binder.AttributeType, binder.SpecificAttribute),
                    binder.DisguiseValue ? R.ActivityTaglineBrowserSetDisguisedValue : "\"" + binder.NewValue + "\"",
                    binder.SessionName,
                    GetSearchCriteria(binder));
            }
        }
    }
}
