/*
 * Registers the step that checks a browser session's state, and describes it with or without an
 * extra delay.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Resources.Plugins.Web;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1208, LabelResource = "ActivityLabelBrowserState",
    TitleResource = "ActivityTitleBrowserState", CategoryResource = "CategoryEvents",
    KeywordsResource = "KeywordsBrowserState")]
[Activity(Id = "state", BelongsTo = typeof(BrowserAction), BinderType = typeof(StateBinder))]
public class StateActivity : ActivityInfo
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        base.DescribeStep(args);

        var binder = (StateBinder)args.Binder;
        // Without a delay, only the session name is formatted; with one, DelayTime fills the
        // second placeholder of the additional-wait tagline.
        if (!binder.Delay)
            args.Builder.AppendFormat(R.ActivityTaglineBrowserState_f, binder.SessionName);
        else
            args.Builder.AppendFormat(R.ActivityTaglineBrowserStateThenAdditional_f, binder.SessionName,
                binder.DelayTime);
    }
}
