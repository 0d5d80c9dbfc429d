/*
 * Describes the maximize-window step by filling one resource format with the window tracking text
 * from the base class, then appending the base class's advanced-options text after it.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Window;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(
        LabelResource = "LabelWindowMaximize", 
        TitleResource = "TitleWindowMaximize", 
        KeywordsResource = "KeywordsWindowMaximize", 
        CategoryResource = "CategorySize", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1006605), 
    LegacyActivity(ActionTag = "amwindowmaximize"), 
    Activity(Id = "maximize", BelongsTo = typeof(WindowAction), BinderType = typeof(BamWindowBinder))]
    public class BamMaximizeActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamWindowBinder binder = (BamWindowBinder)args.Binder;
            StringBuilder description = args.Builder;
            // The tracking text is argument 0; the advanced text is appended separately, so it
            // follows the formatted sentence instead of being placed inside it.
            description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescWindowMaximize_f, GetTrackingDescription(binder));
            description.Append(GetAdvancedDescription(binder));
        }
    }
}
