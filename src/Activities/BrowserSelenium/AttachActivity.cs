/*
 * Registers the browser attach step, which is marked as creating a session, and builds its
 * one-line description from the bound settings. DescribeStep names the session and the browser,
 * then appends the window match criteria that the binder has enabled.
 */
using System.Collections.Generic;
using System.Linq;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1270, LabelResource = "ActivityLabelBrowserAttach",
    TitleResource = "ActivityTitleBrowserAttach", CategoryResource = "CategoryBrowser", CreatesSession = true,
    KeywordsResource = "KeywordsBrowserAttach")]
[Activity(Id = "attach", BelongsTo = typeof(BrowserAction), BinderType = typeof(AttachBinder))]
public class AttachActivity : ActivityInfo
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        var binder = ((AttachBinder)args.Binder);
        var builder = args.Builder;
        // Stays empty unless the browser type is supported for Selenium automation, so the
        // description then shows no browser name.
        var browserName = string.Empty;
        if (SeleniumAdapter.SupportsAutomationSelenium(binder.BrowserType))
        {
            try
            {
                // The default browser gets a fixed resource label instead of an adapter lookup; if
                // the lookup throws, the name falls back to empty.
                browserName = binder.BrowserType == BrowserType.DefaultBrowser
                    ? R.ActivityTaglineBrowserTheDefaultBrowser
                    : BrowserAdapter.GetName(binder.BrowserType);
            }
            catch
            {
                browserName = string.Empty;
            }
        }
        
        builder.AppendFormat(R.ActivityTaglineBrowserAttach_f, binder.SessionName, browserName);
        // Each enabled match option adds one formatted clause; with none enabled, the criteria
        // sentence is left out entirely.
        var searchCriteria = new List<string>();
        if (binder.MatchByWindowHandle)
            searchCriteria.Add(string.Format(R.ActivityTaglineBrowserAttachMatchByHwnd_f, binder.WindowHandle));
        if (binder.MatchByWindowTitle)
            searchCriteria.Add(string.Format(R.ActivityTaglineBrowserAttachMatchByTitle_f, binder.WindowTitle));
        if (binder.MatchByUrl)
            searchCriteria.Add(string.Format(R.ActivityTaglineBrowserAttachMatchByUrl_f, binder.Url));

        // Clauses are joined by a bare comma, so enabling handle and URL matching gives
        // "clause1,clause2" inside the criteria format.
        if (searchCriteria.Count > 0)
            builder.AppendFormat(R.ActivityTaglineBrowserAttachMatchCrit_f, string.Join(",", searchCriteria));
    }
}
