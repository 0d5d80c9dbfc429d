/*
 * Describes the set-text step with one resource format that receives the location criteria as
 * argument 0 and the binder's Text value as argument 1.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputSetText", 
        TitleResource = "TitleInputSetText", 
        KeywordsResource = "KeywordsInputSetText", 
        CategoryResource = "CategoryText", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003510, 
        Traits = ActivityTrait.InputSimulation), 
    LegacyActivity(ActionTag = "amsettext"), 
    Activity(Id = "set_text", BelongsTo = typeof(InteractivityAction), BinderType = typeof(BamSetTextBinder), DefaultAttribute = "TEXT")]
    public class BamSetTextActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamSetTextBinder binder = (BamSetTextBinder)args.Binder;
            // Text goes in exactly as stored on the binder; a null value formats as empty text
            // because AppendFormat treats null arguments as empty strings.
            args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputSetText_f,
                                      GetLocationDescription(binder), binder.Text);
        }
    }
}
