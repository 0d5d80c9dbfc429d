/*
 * Builds the description of a window-move step. It appends the shared criteria and advanced
 * options, then a phrase for the target placement. Custom placement is the only case that includes
 * coordinates, taken from the binder's X and Y.
 */
using BelveNex.Resources.Plugins.Dissection;
using R = BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(LabelResource = "LabelWindowMove",
                      TitleResource = "TitleWindowMove",
                      KeywordsResource = "KeywordsWindowMove",
                      CategoryResource = "CategorySize",
                      ResourceClass = typeof(R),
                      HelpId = 1006607)]
    [LegacyActivity(ActionTag = "amwindowmove")]
    [Activity(Id = "move", BelongsTo = typeof(Actions.WindowAction), BinderType = typeof(Binders.Window.BamMoveBinder))]
    public class BamMoveActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            var binder = (Binders.Window.BamMoveBinder)args.Binder;

            var sb = args.Builder;
            sb.AppendFormat(R.DescWindowMove_f, GetTrackingDescription(binder));
            sb.Append(GetAdvancedDescription(binder));

            // Only the listed placements add text. A placement value outside these cases leaves
            // just the criteria and options, with no error.
            switch (binder.Placement)
            {
                case WindowPlacement.LowerLeft:
                    sb.Append(R.DescWindowMoveLowerLeft);
                    break;

                case WindowPlacement.LowerRight:
                    sb.Append(R.DescWindowMoveLowerRight);
                    break;

                case WindowPlacement.UpperRight:
                    sb.Append(R.DescWindowMoveUpperRight);
                    break;

                case WindowPlacement.UpperLeft:
                    sb.Append(R.DescWindowMoveUpperLeft);
                    break;

                case WindowPlacement.Center:
                    sb.Append(R.DescWindowMoveCenter);
                    break;

                // The custom format receives X then Y in that order. For example, X 100 and Y 200
                // fill the first and second slots of the resource string.
                case WindowPlacement.Custom:
                    sb.AppendFormat(R.DescWindowMoveCustom_f, binder.X, binder.Y);
                    break;
            }
        }
    }
}
