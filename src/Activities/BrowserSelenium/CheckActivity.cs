/*
 * Registers the "check" Selenium browser activity for checkbox-style elements. Its tagline begins
 * with a phrase chosen by CheckActionMode (check, uncheck, toggle, check-if or uncheck-if). The
 * shared check format follows, filled with the session and the search criteria.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium
{
    [Activity(
        Id = "check",
        BinderType = typeof(CheckBinder),
        BelongsTo = typeof(BrowserAction))]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserCheck",
        TitleResource = "ActivityTitleBrowserCheck",
        HelpId = 1006926,
        CategoryResource = "CategoryEvents",
        KeywordsResource = "KeywordsBrowserCheck" )]
    public class CheckActivity : BrowserActivity
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            CheckBinder binder = (CheckBinder)args.Binder;

            // Starts empty, so a CheckActionMode value not listed in the switch leaves only the
            // shared format after the leading space.
            string taglineBrowser = string.Empty;

            switch (binder.CheckActionMode)
            {
                case CheckAction.Check:
                    taglineBrowser = R.ActivityTaglineBrowserCheck;
                    break;
                case CheckAction.Uncheck:
                    taglineBrowser = R.ActivityTaglineBrowserUncheck;
                    break;
                case CheckAction.Toggle:
                    taglineBrowser = R.ActivityTaglineBrowserToggle;
                    break;
                case CheckAction.CheckIf:
                    taglineBrowser = R.ActivityTaglineBrowserCheckIf;
                    break;
                case CheckAction.UncheckIf:
                    taglineBrowser = R.ActivityTaglineBrowserUncheckIf;
                    break;
            }

            // The mode phrase and the shared format are joined with one space, and the combined
            // string becomes the format string. For example, Toggle gives the toggle text, a
            // space, then the check format.
            taglineBrowser = taglineBrowser + " " + R.ActivityTaglineBrowserCheck_f;

            // Session fills the first placeholder and the criteria the second; these placeholders
            // are expected in the shared format part.
            args.Builder.AppendFormat(taglineBrowser, binder.SessionName, GetSearchCriteria(binder));
        }
    }
}
