/*
 * Describes the loop-over-windows step. After the base description, it appends a filter clause
 * chosen by which of the include and exclude lists are set. Optional hidden-window, variable and
 * dataset clauses follow, and the sort order comes last. It derives from ActivityInfo directly and
 * uses no tracking text.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Binders.Window;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(
        LabelResource = "LabelLoopWindows", 
        TitleResource = "TitleLoopWindows", 
        KeywordsResource = "KeywordsLoopWindows", 
        CategoryResource = "CategoryLoop", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003714), 
    LegacyActivity(Selector = "type"), 
    Activity(Id = "windows", BinderType = typeof(LoopWindowsBinder), Type = ActivityType.AmlLoop)]
    public class LoopWindowsActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The base description is written first, so everything appended below follows it in
            // the builder.
            base.DescribeStep(args);

            LoopWindowsBinder binder = (LoopWindowsBinder)args.Binder;
            StringBuilder description = args.Builder;

            // When both lists are set, the combined format takes include as argument 0 and exclude
            // as argument 1; one list alone uses its own format, and with neither set the step is
            // described as looping over all windows.
            if (binder.IsIncludeWindowsSet && binder.IsExcludeWindowsSet)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescLoopWindowsInclExcl_f, 
                                         binder.IncludeWindows, 
                                         binder.ExcludeWindows);
            else if (binder.IsIncludeWindowsSet)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescLoopWindowsIncl_f, binder.IncludeWindows);
            else if (binder.IsExcludeWindowsSet)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescLoopWindowsExcl_f, binder.ExcludeWindows);
            else
                description.Append(BelveNex.Resources.Plugins.Dissection.R.DescLoopWindowsAll);

            if (binder.IncludeHidden)
                description.Append(BelveNex.Resources.Plugins.Dissection.R.DescLoopWindowsHidden);

            // The title-variable clause has no guard and is appended on every call, unlike the
            // handle-variable and dataset clauses after it.
            description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescLoopWindowsTitleVar_f, binder.ResultVariable);

            if (binder.IsWindowHandleVariableSet)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescLoopWindowsHwndVar_f, binder.WindowHandleVariable);
            
            if (binder.PopulateDataset)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescLoopPopulateDs_f, binder.ResultDataset);

            // Sort values other than None, Ascending and Descending leave the switch without
            // adding text.
            switch (binder.Sorting)
            {
                case LoopSort.None:
                    description.Append(BelveNex.Resources.Plugins.Dissection.R.DescLoopNoSort);
                    break;
                case LoopSort.Ascending:
                    description.Append(BelveNex.Resources.Plugins.Dissection.R.DescLoopSortAsc);
                    break;
                case LoopSort.Descending:
                    description.Append(BelveNex.Resources.Plugins.Dissection.R.DescLoopSortDesc);
                    break;
            }               
        }
    }
}
