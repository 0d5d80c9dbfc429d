using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputLoopList", 
        TitleResource = "TitleInputLoopList", 
        KeywordsResource = "KeywordsInputLoopList", 
        CategoryResource = "CategoryLoop", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003511, 
        Traits = ActivityTrait.InputSimulation), 
    Activity(
        Id = "loop_list_items", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamLoopListBinder),
        Type = ActivityType.AmlLoop)]
    public class BamLoopListActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamLoopListBinder binder = (BamLoopListBinder)args.Binder;
            StringBuilder text = args.Builder;

            text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputLoopList_f, GetLocationDescription(binder));
            DescribeLoop(text, binder);

            if (binder.PopulateDataset)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputPopulateDataset_f, binder.ResultDataset);
        }

        internal static void DescribeLoop(StringBuilder text, BamLoopControlBinder binder)
        {
            if (binder.IsIncludeItemsSet)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputLoopIncl_f, binder.IncludeItems);
            if (binder.IsExcludeItemsSet)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputLoopExcl_f, binder.ExcludeItems);

            text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputLoopResultVar_f, binder.ResultVariable);

            switch (binder.Sorting)
            {
                case LoopSort.None:
                    text.Append(BelveNex.Resources.Plugins.Dissection.R.DescLoopNoSort);
                    break;
                case LoopSort.Ascending:
                    text.Append(BelveNex.Resources.Plugins.Dissection.R.DescLoopSortAsc);
                    break;
                case LoopSort.Descending:
                    text.Append(BelveNex.Resources.Plugins.Dissection.R.DescLoopSortDesc);
                    break;
            }
        }
    }
}
