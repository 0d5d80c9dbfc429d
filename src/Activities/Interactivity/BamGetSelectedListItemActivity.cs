/*
 * Describes the get-selected-list-item step in two parts, both appended in order to the caller's
 * StringBuilder. The first part is an opening clause chosen by which selected item is queried. The
 * second names where the result goes, and depends on whether only the first column or all columns
 * are read.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputGetSelectedListItem", 
        TitleResource = "TitleInputGetSelectedListItem", 
        KeywordsResource = "KeywordsInputGetSelectedListItem", 
        CategoryResource = "CategoryLists", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003502, 
        Traits = ActivityTrait.InputSimulation), 
    LegacyActivity(ActionTag = "amgetselectedlistitem"), 
    Activity(Id = "get_selected_list_item", BelongsTo = typeof(InteractivityAction), BinderType = typeof(BamGetSelectedListItemBinder))]
    public class BamGetSelectedListItemActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamGetSelectedListItemBinder binder = (BamGetSelectedListItemBinder)args.Binder;
            StringBuilder text = args.Builder;

            // LastItem and AllItems have their own wording; any other QueryMode value uses the
            // first-item format.
            if (binder.QueryMode == ListItemQueryMode.LastItem)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputGetSelectedListItemLast_f, GetLocationDescription(binder));
            else if (binder.QueryMode == ListItemQueryMode.AllItems)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputGetSelectedListItemAll_f, GetLocationDescription(binder));
            else
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputGetSelectedListItemFirst_f, GetLocationDescription(binder));

            // Only the first-column path describes a single result variable and may add the item
            // index; any other Columns value reports ResultDataset instead, and the index variable
            // is never mentioned there.
            if (binder.Columns == ListItemQueryColumns.FirstColumn)
            {
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputGetSelectedListItemFirstColumn_f, binder.ResultVariable);
                // PopulateItemIndexVariable gates the index clause, so IndexVariable is left out
                // of the text when the flag is false.
                if (binder.PopulateItemIndexVariable)
                    text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputGetSelectedListItemItemIndex_f, binder.IndexVariable);
            }
            else
            {
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputGetSelectedListItemAllColumns_f, binder.ResultDataset);
            }
        }
    }
}
