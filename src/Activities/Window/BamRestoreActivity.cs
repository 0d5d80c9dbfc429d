/*
 * Describes the restore-window step the same way as the other size steps: the restore format takes
 * the base class's tracking text as argument 0, and the advanced-options text is appended after
 * it.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Window;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(
        LabelResource = "LabelWindowRestore", 
        TitleResource = "TitleWindowRestore", 
        KeywordsResource = "KeywordsWindowRestore", 
        CategoryResource = "CategorySize", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1006609), 
    LegacyActivity(ActionTag = "amwindowrestore"), 
    Activity(Id = "restore", BelongsTo = typeof(WindowAction), BinderType = typeof(BamWindowBinder))]
    public class BamRestoreActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // Restore reads no settings of its own, so the plain BamWindowBinder declared in the
            // attribute is all the cast needs.
            BamWindowBinder binder = (BamWindowBinder)args.Binder;
            StringBuilder description = args.Builder;
            description.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescWindowRestore_f, GetTrackingDescription(binder));
            description.Append(GetAdvancedDescription(binder));
        }
    }
}
