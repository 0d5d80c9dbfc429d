/*
 * Builds the description of a window-unhide step, listed under the visibility category. It uses
 * its own unhide binder but appends only the shared criteria and advanced-option phrases.
 */
using BelveNex.Resources.Plugins.Dissection;
using R = BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(LabelResource = "LabelWindowUnhide",
                      TitleResource = "TitleWindowUnhide",
                      KeywordsResource = "KeywordsWindowUnhide",
                      CategoryResource = "CategoryVisibility",
                      ResourceClass = typeof(R),
                      HelpId = 1006610)]
    [LegacyActivity(ActionTag = "amwindowunhide")]
    [Activity(Id = "unhide", BelongsTo = typeof(Actions.WindowAction), BinderType = typeof(Binders.Window.BamUnhideBinder))]
    public class BamUnhideActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // Reading the binder through the unhide type means any other binder type makes this
            // cast throw.
            var binder = (Binders.Window.BamUnhideBinder)args.Binder;

            var sb = args.Builder;
            sb.AppendFormat(R.DescWindowUnhide_f, GetTrackingDescription(binder));
            sb.Append(GetAdvancedDescription(binder));
        }
    }
}
