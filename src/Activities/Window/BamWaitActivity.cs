/*
 * Describes the wait-for-window step. It picks a condition format from the binder's WaitType and
 * fills it with the tracking text. It then appends the advanced-options text and optional notes
 * about child windows and focusing.
 */
using BelveNex.Plugins.Dissection.Binders.Window;
using System.Text;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [ActivityMetadata(
        LabelResource = "LabelWindowWait", 
        TitleResource = "TitleWindowWait", 
        KeywordsResource = "KeywordsWindowWait", 
        CategoryResource = "CategoryWait", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1006306), 
    LegacyActivity(ActionTag = "amwaitforwindow"), 
    Activity(Id = "wait", BinderType = typeof(BamWaitBinder))]
    public class BamWaitActivity : BamWindowActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            BamWaitBinder binder = (BamWaitBinder)args.Binder;
            StringBuilder description = args.Builder;

            string condition;
            // Close, GainFocus and LoseFocus have their own formats; any other WaitType value uses
            // the open format.
            if (binder.WaitType == WaitType.Close)
                condition = BelveNex.Resources.Plugins.Dissection.R.DescWindowWaitClose_f;
            else if (binder.WaitType == WaitType.GainFocus)
                condition = BelveNex.Resources.Plugins.Dissection.R.DescWindowWaitGainFocus_f;
            else if (binder.WaitType == WaitType.LoseFocus)
                condition = BelveNex.Resources.Plugins.Dissection.R.DescWindowWaitLoseFocus_f;
            else
                condition = BelveNex.Resources.Plugins.Dissection.R.DescWindowWaitOpen_f;

            description.AppendFormat(condition, GetTrackingDescription(binder));
            description.Append(GetAdvancedDescription(binder));

            // The child-window and focus notes are independent flags, appended after the advanced
            // text, with the child note first.
            if (binder.IsChildWindow)
                description.Append(BelveNex.Resources.Plugins.Dissection.R.DescWindowWaitChild);

            if (binder.FocusWindow)
                description.Append(BelveNex.Resources.Plugins.Dissection.R.DescWindowWaitFocus);
        }
    }
}
