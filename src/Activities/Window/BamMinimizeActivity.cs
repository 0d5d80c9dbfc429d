/*
 * Describes the minimize-window step. The tracking text from the base class fills the minimize
 * format, and the base class's advanced-options text is appended straight after.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Window;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(
        LabelResource = "LabelWindowMinimize", 
        TitleResource = "TitleWindowMinimize", 
        KeywordsResource = "KeywordsWindowMinimize", 
        CategoryResource = "CategorySize", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1006606), 
    LegacyActivity(ActionTag = "amwindowminimize"), 
    Activity(Id = "minimize", BelongsTo = typeof(WindowAction), BinderType = typeof(BamWindowBinder))]
    public class BamMinimizeActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamWindowBinder binder = (BamWindowBinder)args.Binder;
            StringBuilder description = args.Builder;
            // Keep this order, with the advanced text after the formatted clause, which is how the
            // maximize, restore and resize steps also build their text.
            description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescWindowMinimize_f, GetTrackingDescription(binder));
            description.Append(GetAdvancedDescription(binder));
        }
    }
}
