/*
 * Describes the move-mouse-to-object step by passing the criteria from the shared location helper
 * into one resource format.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputMoveMouseToObject", 
        TitleResource = "TitleInputMoveMouseToObject", 
        KeywordsResource = "KeywordsInputMoveMouseToObject", 
        CategoryResource = "CategoryControls", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003505, 
        Traits = ActivityTrait.InputSimulation), 
    LegacyActivity(ActionTag = "ammousemoveobject"), 
    Activity(
        Id = "mouse_to_object", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamMoveMouseToObjectBinder))]
    public class BamMoveMouseToObjectActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // Only the BamInteractivityBinder view of the binder is read, so the text contains the
            // target's window and object criteria and nothing else about the mouse move.
            args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescMoveMouseToObject_f, 
                                      GetLocationDescription((BamInteractivityBinder)args.Binder));
        }
    }
}
