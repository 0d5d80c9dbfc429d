/*
 * Describes the set-selected-list-item step in three parts, all written in order to the caller's
 * StringBuilder. First comes an opening clause with the location criteria, then a clause for how
 * items are chosen, then an optional note that the choice is added to the existing selection.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputSetSelectedListItem", 
        TitleResource = "TitleInputSetSelectedListItem", 
        KeywordsResource = "KeywordsInputSetSelectedListItem", 
        CategoryResource = "CategoryLists", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003508, 
        Traits = ActivityTrait.InputSimulation), 
    LegacyActivity(ActionTag = "amselectlistitem"), 
    Activity(
        Id = "select_list_item", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamSetSelectedListItemBinder))]
    public class BamSetSelectedListItemActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamSetSelectedListItemBinder binder = (BamSetSelectedListItemBinder)args.Binder;

            StringBuilder text = args.Builder;
            text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputSelectListItem_f, GetLocationDescription(binder));

            // SelectAll appends fixed text with no argument, while the text-match and index modes
            // format ActionParam into their clause, so the same parameter reads as match text or
            // as an index depending on the mode. A SelectionMode outside these five adds no
            // selection clause.
            if (binder.SelectionMode == ListItemSelectionMode.SelectAll)
                text.Append(BelveNex.Resources.Plugins.Dissection.R.DescInputSelectListItemAllItems);
            else if (binder.SelectionMode == ListItemSelectionMode.SelectAllWithText)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputSelectListItemAllWithText_f, binder.ActionParam);
            else if (binder.SelectionMode == ListItemSelectionMode.SelectAtIndex)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputSelectListItemWithIndex, binder.ActionParam);
            else if (binder.SelectionMode == ListItemSelectionMode.SelectFirstWithText)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputSelectListItemFirstWithText_f, binder.ActionParam);
            else if (binder.SelectionMode == ListItemSelectionMode.SelectLastWithText)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputSelectListItemLastWithText_f, binder.ActionParam);

            // AddToSelection is checked independently of the mode, and its note always comes last.
            if (binder.AddToSelection)
                text.Append(BelveNex.Resources.Plugins.Dissection.R.DescInputSelectListItemAddToSelection);
        }
    }
}
