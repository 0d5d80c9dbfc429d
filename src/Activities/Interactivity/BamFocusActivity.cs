/*
 * Describes the focus step by filling one resource format with the window and object criteria,
 * using the base interactivity binder, which is also the BinderType the attribute declares.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputFocus", 
        TitleResource = "TitleInputFocus", 
        KeywordsResource = "KeywordsInputFocus", 
        CategoryResource = "CategoryControls", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003512, 
        Traits = ActivityTrait.InputSimulation), 
    Activity(
        Id = "focus", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamInteractivityBinder))]
    public class BamFocusActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The location criteria are the only input to the description, so the text carries no
            // focus-specific settings.
            args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputFocus_f, GetLocationDescription((BamInteractivityBinder)args.Binder));
        }
    }
}
