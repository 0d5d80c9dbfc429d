/*
 * Describes the press step with one resource format filled by the shared location helper. The
 * attribute pairs this step with the base interactivity binder, the same type the cast below
 * expects.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputPressObject", 
        TitleResource = "TitleInputPressObject", 
        KeywordsResource = "KeywordsPressObject", 
        CategoryResource = "CategoryControls", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003506, 
        Traits = ActivityTrait.InputSimulation), 
    LegacyActivity(ActionTag = "ampress"), 
    Activity(
        Id = "press", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamInteractivityBinder))]
    public class BamPressActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // Settings other than the window and object criteria are not reflected in the
            // description.
            args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescPressObject_f, GetLocationDescription((BamInteractivityBinder)args.Binder));
        }
    }
}
