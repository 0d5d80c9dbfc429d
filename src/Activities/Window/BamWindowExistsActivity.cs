/*
 * Describes the window-exists condition step. An opening clause is chosen by the state being
 * tested and filled with the window tracking text. It is followed by optional clauses for hidden
 * windows, child windows, and each value the step can store into a variable or dataset. Every
 * optional clause has its own flag, so any combination may appear, always in the order written
 * here.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Binders.Window;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(
        LabelResource = "LabelConditionalWindowExists",
        TitleResource = "TitleConditionalWindowExists", 
        KeywordsResource = "KeywordsConditionalWindowExists", 
        CategoryResource = "CategoryIf", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003112), 
    Activity(Id = "window_exists", BinderType = typeof(BamWindowExistsBinder), Type = ActivityType.IfCondition)]
    public class BamWindowExistsActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamWindowExistsBinder Binder = (BamWindowExistsBinder)args.Binder;
            StringBuilder description = args.Builder;

            // If it does exist
            if (Binder.WindowStateCondition == WindowStateCondition.Exists)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescConditionalWindowExistsExist_f, GetTrackingDescription(Binder));
            else if (Binder.WindowStateCondition == WindowStateCondition.DoesNotExist)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescConditionalWindowExistsNotExist_f, GetTrackingDescription(Binder));
            else if (Binder.WindowStateCondition == WindowStateCondition.IsFocused)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescConditionalWindowExistsFocused_f, GetTrackingDescription(Binder));
            else if (Binder.WindowStateCondition == WindowStateCondition.IsNotFocused)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescConditionalWindowExistsNotFocused_f, GetTrackingDescription(Binder));
            

            // If WindowStateCondition matches none of the four cases above, no opening clause is
            // written and the text starts with these notes. The hidden and child notes take no
            // arguments and come before the storage clauses.
            if (Binder.IncludeHiddenWindows)
                description.Append(BelveNex.Resources.Plugins.Dissection.R.DescIncludeHiddenWindows);

            if (Binder.IsChildWindow)
                description.Append(BelveNex.Resources.Plugins.Dissection.R.DescConditionalWindowExistsChildWindow);

            // Each storage clause names its target only when its Populate flag is set. For
            // example, if PopulateWindowTitle and PopulateDataset are both true, the
            // title-variable clause is added and then the dataset clause, with nothing for class
            // or handle.
            if (Binder.PopulateWindowTitle)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescStoreWindowTitle_f, Binder.WindowTitleVariable);

            if (Binder.PopulateWindowClass)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescStoreWindowClass_f, Binder.WindowClassVariable);

            if (Binder.PopulateWindowHandle)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescStoreWindowHandle_f, Binder.WindowHandleVariable);

            if (Binder.PopulateDataset)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescStoreDataset_f, Binder.ResultDataset);
        }
    }
}
