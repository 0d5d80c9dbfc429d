using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputSetSelectedTreeItem", 
        TitleResource = "TitleInputSetSelectedTreeItem", 
        KeywordsResource = "KeywordsInputSetSelectedTreeItem", 
        CategoryResource = "CategoryTrees", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003509, 
        Traits = ActivityTrait.InputSimulation), 
    LegacyActivity(ActionTag = "amselecttreeitem"), 
    Activity(
        Id = "select_tree_item", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamSetSelectedTreeItemBinder))]
    public class BamSetSelectedTreeItemActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamSetSelectedTreeItemBinder binder = (BamSetSelectedTreeItemBinder)args.Binder;
            StringBuilder text = args.Builder;

            if (binder.SelectionMode == TreeItemSelectionMode.SelectLastWithText)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputSelectTreeItemLast_f, GetLocationDescription(binder), binder.Text);
            else
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputSelectTreeItemFirst_f, GetLocationDescription(binder), binder.Text);

            if (binder.RequireIndent)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputTreeItemLevel_f, binder.IndentLevel);

            if (binder.SetIndentVariable)
                text.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescInputPopulateVariableWithIndent_f, binder.IndentVariable);
        }
    }
}
