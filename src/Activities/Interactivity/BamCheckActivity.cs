/*
 * Builds the one-line step description for the check-box activity. It reads the check mode from
 * the step's binder, picks the matching resource format, and fills it with the window and object
 * criteria produced by the shared location helper in the base class.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Interactivity;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ActivityMetadata(
        LabelResource = "LabelInputCheck", 
        TitleResource = "TitleInputCheck", 
        KeywordsResource = "KeywordsInputCheck", 
        CategoryResource = "CategoryControls", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003501, 
        Traits = ActivityTrait.InputSimulation), 
    LegacyActivity(ActionTag = "amcheck"), 
    Activity(
        Id = "check", 
        BelongsTo = typeof(InteractivityAction), 
        BinderType = typeof(BamCheckBinder))]
    public class BamCheckActivity : BamInteractivityActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The cast must agree with the BinderType named in the attribute above; if the binder
            // passed in is not a BamCheckBinder, the cast throws InvalidCastException.
            BamCheckBinder binder = (BamCheckBinder)args.Binder;

            string format;

            // Toggle, Uncheck, CheckIf and UncheckIf each have their own format; any other
            // CheckType value falls through to the plain check format.
            if (binder.CheckType == CheckAction.Toggle)
                format = BelveNex.Resources.Plugins.Dissection.R.DescInputCheckToggle_f;
            else if (binder.CheckType == CheckAction.Uncheck)
                format = BelveNex.Resources.Plugins.Dissection.R.DescInputCheckUncheck_f;
            else if (binder.CheckType == CheckAction.CheckIf)
                format = BelveNex.Resources.Plugins.Dissection.R.DescInputCheckCheckIf_f;
            else if (binder.CheckType == CheckAction.UncheckIf)
                format = BelveNex.Resources.Plugins.Dissection.R.DescInputCheckUncheckIf_f;
            else
                format = BelveNex.Resources.Plugins.Dissection.R.DescInputCheck_f;

            // Only one argument is passed, so each of these formats may reference {0} alone; a
            // higher placeholder would make AppendFormat throw FormatException.
            args.Builder.AppendFormat(format, GetLocationDescription(binder));
        }
    }
}
