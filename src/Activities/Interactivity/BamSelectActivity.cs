/*
 * Describes the select step by choosing between a conditional and an unconditional wording from
 * the binder's SelectType, then filling it with the location criteria.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputSelect", 
        TitleResource = "TitleInputSelect", 
        KeywordsResource = "KeywordsInputSelect", 
        CategoryResource = "CategoryControls", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003507, 
        Traits = ActivityTrait.InputSimulation), 
    LegacyActivity(ActionTag = "amselect"), 
    Activity(
        Id = "select", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamSelectBinder))]
    public class BamSelectActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamSelectBinder binder = (BamSelectBinder)args.Binder;

            string format;

            // Only SelectIf gets the conditional format; every other SelectType value is described
            // with the plain select wording.
            if (binder.SelectType == SelectAction.SelectIf)
                format = BelveNex.Resources.Plugins.Dissection.R.DescInputSelectIf_f;
            else
                format = BelveNex.Resources.Plugins.Dissection.R.DescInputSelect_f;

            // Both formats receive just the location text, as argument 0.
            args.Builder.AppendFormat(format, GetLocationDescription(binder));
        }
    }
}
