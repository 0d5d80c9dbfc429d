using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputLoopTree", 
        TitleResource = "TitleInputLoopTree", 
        KeywordsResource = "KeywordsInputLoopTree", 
        CategoryResource = "CategoryLoop", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003514, 
        Traits = ActivityTrait.InputSimulation), 
    Activity(
        Id = "loop_tree_items", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamLoopTreeBinder),
        Type = ActivityType.AmlLoop)]
    public class BamLoopTreeActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamLoopTreeBinder binder = (BamLoopTreeBinder)args.Binder;
            StringBuilder text = args.Builder;

            text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputLoopTree_f, GetLocationDescription(binder));
            if (binder.IsItemLevelSet)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputTreeItemLevel_f, binder.ItemLevel);
            BamLoopListActivity.DescribeLoop(text, binder);

            if (binder.IsItemLevelVariableSet)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputPopulateVariableWithIndent_f, binder.ItemLevelVariable);
            if (binder.PopulateDataset)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputPopulateDataset_f, binder.ResultDataset);
        }
    }
}
