/*
 * Registers the "click" legacy browser activity, which triggers a matched element. Two binder
 * flags, DoubleClick and WaitForInput, pick one of four tagline formats. The chosen format is
 * filled with the session and the inherited search criteria.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "click",
        BinderType = typeof(TriggerBinder),
        BelongsTo = typeof(BrowserLegacyAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserTrigger",
        TitleResource = "ActivityTitleBrowserTrigger",
        HelpId = 1006401,
        CategoryResource = "CategoryEvents",
        KeywordsResource = "KeywordsBrowserTrigger" )]
    public class TriggerActivity : BrowserActivity
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // This override does not call base.DescribeStep, so the builder receives only the
            // tagline below.
            TriggerBinder binder = (TriggerBinder)args.Binder;
            string taglineFormat;
            // WaitForInput picks the "then wait" family and DoubleClick picks double click or
            // trigger. For example, both flags set gives DoubleClickThenWait, and neither set
            // gives Trigger.
            if (binder.WaitForInput)
            {
                if (binder.DoubleClick)
                    taglineFormat = R.ActivityTaglineBrowserDoubleClickThenWait_f;
                else
                    taglineFormat = R.ActivityTaglineBrowserTriggerThenWait_f;
            }
            else
            {
                if (binder.DoubleClick)
                    taglineFormat = R.ActivityTaglineBrowserDoubleClick_f;
                else
                    taglineFormat = R.ActivityTaglineBrowserTrigger_f;
            }
            // All four formats receive the same two arguments, session then criteria.
            args.Builder.AppendFormat(taglineFormat, binder.SessionName, GetSearchCriteria(binder));       
        }
    }
}
