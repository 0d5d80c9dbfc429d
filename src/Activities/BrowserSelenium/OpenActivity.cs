/*
 * Registers the open-web-page step, which creates a session and is also mapped from a legacy
 * action tag. Its description names the URL and the browser in one of two forms. Browsers
 * supported by Selenium automation get a session form that lists extra window details. All other
 * browsers get a sessionless form.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using BelveNex.Resources.Plugins.Web;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium
{
    [ActivityMetadata(ResourceClass = typeof(R), HelpId = 1206, LabelResource = "ActivityLabelBrowserOpen",
        TitleResource = "ActivityTitleBrowserOpen", CategoryResource = "CategoryBrowser", CreatesSession = true,
        KeywordsResource = "KeywordsBrowserOpen")]
    [LegacyActivity(ActionTag = "AMOPENWEBPAGE")]
    [Activity(Id = "open", BelongsTo = typeof(BrowserAction), BinderType = typeof(OpenBinder))]
    public class OpenActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            var binder = (OpenBinder)args.Binder;
            // Starts as the default-browser label, which is kept whenever the adapter name lookup
            // throws.
            var browser = R.ActivityTaglineBrowserTheDefaultBrowser;
            try
            {
                if (binder.BrowserType != BrowserType.DefaultBrowser)
                    browser = BrowserAdapter.GetName(binder.BrowserType);
            }
            catch
            {
                //swallow the exception. A null browser type might throw an exception---
                //this will be caught during execution as well.
            }

            if (SeleniumAdapter.SupportsAutomationSelenium(binder.BrowserType))
            {
                // Each enabled populate option adds a clause naming the dataset or variable that
                // receives that window detail. Clauses are joined with a period and a space, which
                // gives an empty string when no option is set.
                var extraSteps = new List<string>();
                if (binder.PopulateDataset)
                    extraSteps.Add(string.Format(R.ActivityTaglineBrowserOpenPopulateWinData_f, binder.Dataset));
                if (binder.PopulateWindowClass)
                    extraSteps.Add(string.Format(R.ActivityTaglineBrowserOpenPopulateWinClass_f, binder.WindowClass));
                if (binder.PopulateWindowHandle)
                    extraSteps.Add(string.Format(R.ActivityTaglineBrowserOpenPopulateWinHandle_f, binder.WindowHandle));
                if (binder.PopulateWindowTitle)
                    extraSteps.Add(string.Format(R.ActivityTaglineBrowserOpenPopulateWinTitle_f, binder.WindowTitle));
                // Only Edge with IE mode enabled gets the IE mode label appended to its browser
                // name, after a space.
                browser = binder.BrowserType== BrowserType.Edge && binder.IsIEModeEnabled ? browser + " " + R.ActivityTagLineBrowserIeModeEnabled : browser;
                args.Builder.AppendFormat(R.ActivityTaglineBrowserOpenSession_f, binder.Url, browser, binder.SessionName,
                    string.Join(". ", extraSteps));
            }
            else
            {
                // Browsers outside Selenium support show no session name or extra steps in their
                // description.
                args.Builder.AppendFormat(R.ActivityTaglineBrowserOpenSessionless_f, binder.Url, browser);
            }
        }
    }
}
