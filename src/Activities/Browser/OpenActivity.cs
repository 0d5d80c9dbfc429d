/*
 * Registers the "open" legacy browser activity, which is marked as creating a session and is
 * mapped to the legacy action tag shown. The tagline depends on whether BrowserAdapter reports
 * automation support for the chosen browser. With support, it names the URL, the browser, the new
 * session and any window details being captured. Without support, it names only the URL and the
 * browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "open",
        BinderType = typeof(OpenBinder),
        BelongsTo = typeof(BrowserLegacyAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserOpen",
        TitleResource = "ActivityTitleBrowserOpen",
        HelpId = 1006409,
        CreatesSession=true,
        CategoryResource = "CategoryBrowser",
        KeywordsResource = "KeywordsBrowserOpen"
    )]
    [LegacyActivity(ActionTag="AMOPENWEBPAGE")]
    public class OpenActivity : ActivityInfo
    {
        /// <summary>
        /// Unlike most activities here, this override does not call base.DescribeStep, so only the
        /// text built below reaches the builder.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            OpenBinder binder = (OpenBinder)args.Binder;
            // The default-browser label stays in place when BrowserType is DefaultBrowser and also
            // when GetName throws, because the empty catch discards the exception.
            string browserType = R.ActivityTaglineBrowserTheDefaultBrowser;
            try
            {
                if (binder.BrowserType != BrowserType.DefaultBrowser)
                    browserType = BrowserAdapter.GetName(binder.BrowserType);
            }
            catch { }
            // The same BrowserType decides the branch; the session and capture wording is used
            // only for browsers that support automation.
            if (BrowserAdapter.SupportsAutomation(binder.BrowserType))
            {
                // Each enabled Populate flag adds one formatted option. They are joined with ". ",
                // so an empty list yields an empty string; for example, dataset plus title gives
                // "dataset. title".
                List<string> captureOptions = new List<string>();
                if (binder.PopulateDataset)
                    captureOptions.Add(String.Format(R.ActivityTaglineBrowserOpenPopulateWinData_f,
                        binder.Dataset));
                if (binder.PopulateWindowClass)
                    captureOptions.Add(String.Format(R.ActivityTaglineBrowserOpenPopulateWinClass_f,
                        binder.WindowClass));
                if (binder.PopulateWindowHandle)
                    captureOptions.Add(String.Format(R.ActivityTaglineBrowserOpenPopulateWinHandle_f,
                        binder.WindowHandle));
                if (binder.PopulateWindowTitle)
                    captureOptions.Add(String.Format(R.ActivityTaglineBrowserOpenPopulateWinTitle_f,
                        binder.WindowTitle));
                args.Builder.AppendFormat(R.ActivityTaglineBrowserOpenSession_f,
                    binder.Url, browserType, binder.SessionName, String.Join(". ", captureOptions)); 
            }
            else
            {
                // Sessionless form: the session name and capture options are left out, because an
                // unautomated browser has nothing to capture.
                args.Builder.AppendFormat(R.ActivityTaglineBrowserOpenSessionless_f, binder.Url, browserType); 
            }
        }
    }
}
