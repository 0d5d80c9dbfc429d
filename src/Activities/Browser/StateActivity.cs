/*
 * Registers the "state" legacy browser activity, which waits on a session's state. Its tagline
 * names the session and, when Delay is set, also names the extra delay time.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "state",
        BinderType = typeof(StateBinder),
        BelongsTo = typeof(BrowserLegacyAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserState",
        TitleResource = "ActivityTitleBrowserState",
        HelpId = 1006411,
        CategoryResource = "CategoryEvents",
        KeywordsResource = "KeywordsBrowserState" )]
    public class StateActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            StateBinder binder = (StateBinder)args.Binder;
            // DelayTime is shown only when Delay is true; otherwise it is ignored even if it holds
            // a value.
            if (!binder.Delay)
                args.Builder.AppendFormat(R.ActivityTaglineBrowserState_f, binder.SessionName);
            else
                args.Builder.AppendFormat(R.ActivityTaglineBrowserStateThenAdditional_f, binder.SessionName, binder.DelayTime);
        }
    }
}
