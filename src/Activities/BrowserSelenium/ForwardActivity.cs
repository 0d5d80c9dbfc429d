/*
 * Registers the "forward" Selenium browser activity, whose tagline names the session that
 * navigates forward.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium
{
    [Activity(
        Id = "forward",
        BinderType = typeof(ForwardBinder),
        BelongsTo = typeof(BrowserAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserForward",
        TitleResource = "ActivityTitleBrowserForward",
        HelpId = 1006922,
        CategoryResource = "CategoryNavigation",
        KeywordsResource = "KeywordsBrowserForward" )]
    public class ForwardActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            ForwardBinder binder = (ForwardBinder)args.Binder;
            // The tagline takes the session as its only argument.
            args.Builder.AppendFormat(R.ActivityTaglineBrowserForward_f, binder.SessionName);
        }
    }
}
