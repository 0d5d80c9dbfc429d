using System.Collections.Generic;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "attach",
        BinderType = typeof(AttachBinder),
        BelongsTo = typeof(BrowserLegacyAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserAttach",
        TitleResource = "ActivityTitleBrowserAttach",
        HelpId = 1006402,
        CreatesSession = true,
        CategoryResource = "CategoryBrowser",
        KeywordsResource = "KeywordsBrowserAttach"
    )]
    public class AttachActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            AttachBinder binder = (AttachBinder)args.Binder;
            string browserName = string.Empty;
            if (BrowserAdapter.SupportsAutomation(binder.BrowserType))
            {
                try
                {
                    browserName = binder.BrowserType == BrowserType.DefaultBrowser
                        ? R.ActivityTaglineBrowserTheDefaultBrowser
                        : BrowserAdapter.GetName(binder.BrowserType);
                }
                catch
                {
                    browserName = string.Empty;
                }
            }

            args.Builder.AppendFormat(R.ActivityTaglineBrowserAttach_f, binder.SessionName, browserName);
            List<string> searchCriteria = new List<string>();
            if (binder.MatchByWindowHandle)
                searchCriteria.Add(string.Format(R.ActivityTaglineBrowserAttachMatchByHwnd_f, binder.WindowHandle));
            if (binder.MatchByWindowTitle)
                searchCriteria.Add(string.Format(R.ActivityTaglineBrowserAttachMatchByTitle_f, binder.WindowTitle));
            if (binder.MatchByUrl)
                searchCriteria.Add(string.Format(R.ActivityTaglineBrowserAttachMatchByUrl_f, binder.Url));

            if (searchCriteria.Count > 0)
                args.Builder.AppendFormat(R.ActivityTaglineBrowserAttachMatchCrit_f, string.Join(",", searchCriteria));
        }
    }
}
