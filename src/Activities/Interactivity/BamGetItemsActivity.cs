using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputGetItems", 
        TitleResource = "TitleInputGetItems", 
        KeywordsResource = "KeywordsInputGetItems", 
        CategoryResource = "CategoryLists", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003513, 
        Traits = ActivityTrait.InputSimulation), 
    Activity(
        Id = "get_items", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamGetSelectedListItemBinder))]
    public class BamGetItemsActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamGetSelectedListItemBinder binder = (BamGetSelectedListItemBinder)args.Binder;

            args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputGetItems_f, GetLocationDescription(binder), binder.ResultDataset);
        }
    }
}
