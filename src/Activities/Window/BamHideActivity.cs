/*
 * Builds the description of a window-hide step, listed under the visibility category. It uses the
 * plain window binder and appends only the shared criteria and advanced-option phrases.
 */
using BelveNex.Resources.Plugins.Dissection;
using R = BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(LabelResource = "LabelWindowHide",
                          TitleResource = "TitleWindowHide",
                          KeywordsResource = "KeywordsWindowHide",
                          CategoryResource = "CategoryVisibility",
                          ResourceClass = typeof(R),
                          HelpId = 1006603)]
    [LegacyActivity(ActionTag = "amwindowhide")]
    [Activity(Id = "hide", BelongsTo = typeof(Actions.WindowAction), BinderType = typeof(Binders.Window.BamWindowBinder))]
    public class BamHideActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // Hide has no settings of its own beyond the base window binder, so nothing is added
            // after the two shared phrases.
            var binder = (Binders.Window.BamWindowBinder)args.Binder;

            var sb = args.Builder;
            sb.AppendFormat(R.DescWindowHide_f, GetTrackingDescription(binder));
            sb.Append(GetAdvancedDescription(binder));
        }
    }
}
