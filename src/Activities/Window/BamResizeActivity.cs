/*
 * Describes the resize-window step from the tracking text and the target size, followed by the
 * advanced-options text from the base class.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Window;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(
        LabelResource = "LabelWindowResize", 
        TitleResource = "TitleWindowResize", 
        KeywordsResource = "KeywordsWindowResize", 
        CategoryResource = "CategorySize", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1006608), 
    LegacyActivity(ActionTag = "amwindowresize"), 
    Activity(Id = "resize", BelongsTo = typeof(WindowAction), BinderType = typeof(BamResizeBinder))]
    public class BamResizeActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamResizeBinder binder = (BamResizeBinder)args.Binder;
            StringBuilder description = args.Builder;
            // The arguments are the tracking text at 0, Width at 1 and Height at 2. With Width 800
            // and Height 600, the format receives 800 then 600, so a format whose placeholders
            // swap 1 and 2 would swap them in the text.
            description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescWindowResize_f,
                                     GetTrackingDescription(binder),
                                     binder.Width,
                                     binder.Height);
            description.Append(GetAdvancedDescription(binder));
        }
    }
}
