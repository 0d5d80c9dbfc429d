/*
 * Describes the get-selected-tree-item step from up to three independent clauses appended in this
 * order: the main clause, an optional dataset clause, and an optional indent-variable clause.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputGetSelectedTreeItem", 
        TitleResource = "TitleInputGetSelectedTreeItem", 
        KeywordsResource = "KeywordsInputGetSelectedTreeItem", 
        CategoryResource = "CategoryTrees", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003503, 
        Traits = ActivityTrait.InputSimulation), 
    LegacyActivity(ActionTag = "amgetselectedtreeitem"), 
    Activity(
        Id = "get_selected_tree_item", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamGetSelectedTreeItemBinder))]
    public class BamGetSelectedTreeItemActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamGetSelectedTreeItemBinder binder = (BamGetSelectedTreeItemBinder)args.Binder;

            // A non-empty ResultVariable selects the format that receives the variable name as
            // argument 1; when the name is null or empty, the alternate format gets only the
            // location.
            if (!string.IsNullOrEmpty(binder.ResultVariable))
                args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputGetSelectedTreeItem_f,
                                          GetLocationDescription(binder),
                                          binder.ResultVariable);
            else
                args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputGetSelectedTreeItemDS_f,
                                          GetLocationDescription(binder));

            // This check is independent of the one above, so a step with both a result variable
            // and a dataset mentions both.
            if (!string.IsNullOrEmpty(binder.ResultDataset))
            {
                args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputPopulateDataset_f, binder.ResultDataset);
            }

            // IndentVariable is only described when SetIndentVariable is true, whatever its own
            // value.
            if (binder.SetIndentVariable)
                args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputPopulateVariableWithIndent_f, binder.IndentVariable);
        }
    }
}
