/*
 * Describes the window-information step. After the base description, it appends one of two
 * formats, chosen by the IncludeHidden flag, and both take the result dataset name as argument 0.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Window;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(
        LabelResource = "LabelWindowInfo", 
        TitleResource = "TitleWindowInfo", 
        KeywordsResource = "KeywordsWindowInfo", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1006604),
    Activity(Id = "information", BelongsTo = typeof(WindowAction), BinderType = typeof(WindowListBinder))]
    public class WindowListActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // Running the base implementation first puts its output, if any, ahead of the dataset
            // clause.
            base.DescribeStep(args);

            WindowListBinder binder = (WindowListBinder)args.Binder;
            StringBuilder description = args.Builder;

            // When IncludeHidden is false the plain format is used; when it is true the wording
            // that mentions hidden windows is used.
            if (binder.IncludeHidden == false)
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescWindowInfo_f, binder.ResultDataset);
            else
                description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescWindowInfoIncludeHidden_f, binder.ResultDataset);
        }
    }
}
