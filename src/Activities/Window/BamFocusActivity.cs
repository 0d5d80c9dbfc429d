/*
 * Builds the description of a window-focus step. It casts the step's binder to the focus binder
 * and appends the shared criteria and advanced-option phrases to the caller's builder.
 */
using BelveNex.Resources.Plugins.Dissection;
using R = BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(LabelResource = "LabelWindowFocus",
                      TitleResource = "TitleWindowFocus",
                      KeywordsResource = "KeywordsWindowFocus",
                      ResourceClass = typeof(R),
                      HelpId = 1006602)]
    [LegacyActivity(ActionTag = "amwindowfocus")]
    [Activity(Id = "focus", BelongsTo = typeof(Actions.WindowAction), BinderType = typeof(Binders.Window.FocusBinder))]
    public class BamFocusActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // A direct cast, so a binder of any other type throws InvalidCastException here
            // instead of producing text.
            var binder = (Binders.Window.FocusBinder)args.Binder;

            var sb = args.Builder;
            sb.AppendFormat(R.DescWindowFocus_f, GetTrackingDescription(binder));
            sb.Append(GetAdvancedDescription(binder));
        }
    }
}
