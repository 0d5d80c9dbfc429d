/*
 * Builds the plain-text description of a window-close step. The attributes register the class as
 * the "close" activity of the window action and name its binder, resources and help id.
 * DescribeStep appends the window criteria, the advanced options and, for a forced close only, a
 * force note.
 */
using BelveNex.Resources.Plugins.Dissection;
using R = BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(LabelResource = "LabelWindowClose",
                      TitleResource = "TitleWindowClose",
                      KeywordsResource = "KeywordsWindowClose",
                      ResourceClass = typeof(R),
                      HelpId = 1006601)]
    [LegacyActivity(ActionTag = "amwindowclose")]
    [Activity(Id = "close", BelongsTo = typeof(Actions.WindowAction), BinderType = typeof(Binders.Window.BamCloseBinder))]
    public class BamCloseActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            var binder = (Binders.Window.BamCloseBinder)args.Binder;

            var sb = args.Builder;
            sb.AppendFormat(R.DescWindowClose_f, GetTrackingDescription(binder));
            sb.Append(GetAdvancedDescription(binder));

            // Only a forced close adds text. Any other close type leaves the description as the
            // shared helpers built it.
            if (binder.CloseType == CloseType.Force)
                sb.Append(R.DescWindowForceClose);
        }
    }
}
