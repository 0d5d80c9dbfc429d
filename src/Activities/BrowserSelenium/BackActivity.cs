/*
 * Describes the browser "back" step. The attributes register it with BackBinder under
 * BrowserAction and point its label, title, category and keywords at resource strings.
 * DescribeStep writes a tagline naming the session.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium
{
    [Activity(
        Id = "back",
        BinderType = typeof(BackBinder),
        BelongsTo = typeof(BrowserAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserBack",
        TitleResource = "ActivityTitleBrowserBack",
        HelpId = 1006917,
        CategoryResource = "CategoryNavigation",
        KeywordsResource = "KeywordsBrowserBack" )]
    public class BackActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            // If args.Binder holds a binder of any other type, this cast throws
            // InvalidCastException.
            BackBinder binder = (BackBinder)args.Binder;
            args.Builder.AppendFormat(R.ActivityTaglineBrowserBack_f, binder.SessionName);
        }
    }
}
