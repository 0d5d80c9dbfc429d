/*
 * Registers the "newtab" Selenium browser activity. Its tagline names the session and, when a URL
 * is given, the address the new tab opens.
 */
using System;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium
{
    [Activity(
        Id = "newtab",
        BinderType = typeof(NewTabBinder),
        BelongsTo = typeof(BrowserAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource="ActivityLabelBrowserNewTab",
        TitleResource = "ActivityTitleBrowserNewTab",
        HelpId = 1006923,
        CategoryResource = "CategoryTab",
        KeywordsResource = "KeywordsBrowserNewTab" )]
    public class NewTabActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            NewTabBinder binder = (NewTabBinder)args.Binder;
            // A null, empty or whitespace-only Url counts as no URL. The URL form puts Url before
            // the session, which is the reverse of the argument order in the plain form.
            if (String.IsNullOrWhiteSpace(binder.Url))
                args.Builder.AppendFormat(R.ActivityTaglineBrowserNewTab, binder.SessionName);
            else
                args.Builder.AppendFormat(R.ActivityTaglineBrowserNewTabWithUrl, binder.Url, binder.SessionName);
        }
    }
}
