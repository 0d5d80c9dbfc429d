/*
 * Describes the get-text step with a single resource format. The format receives the location
 * criteria as argument 0 and the name of the variable that receives the text as argument 1.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputGetText", 
        TitleResource = "TitleInputGetText", 
        KeywordsResource = "KeywordsInputGetText", 
        CategoryResource = "CategoryText", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003504, 
        Traits = ActivityTrait.InputSimulation), 
    LegacyActivity(ActionTag = "amgettext"), 
    Activity(
        Id = "get_text", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamGetTextBinder))]
    public class BamGetTextActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamGetTextBinder binder = (BamGetTextBinder)args.Binder;

            string format = BelveNex.Resources.Plugins.Dissection.R.DescInputGetText_f;
            // ResultVar is passed as it stands, so a null name formats as empty text instead of
            // switching to other wording, as the tree-item step does.
            args.Builder.AppendFormat(format, GetLocationDescription(binder), binder.ResultVar);
        }
    }
}
