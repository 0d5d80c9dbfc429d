/*
 * Registers the step that sends an existing browser session to a URL, and builds its description
 * after the base text.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using BelveNex.Resources.Plugins.Web;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1205, LabelResource = "ActivityLabelBrowserNavigate",
    TitleResource = "ActivityTitleBrowserNavigate", CategoryResource = "CategoryNavigation",
    KeywordsResource = "KeywordsBrowserNavigate")]
[Activity(Id = "navigate", BelongsTo = typeof(BrowserAction), BinderType = typeof(NavigateBinder))]
public class NavigateActivity : ActivityInfo
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        base.DescribeStep(args);
        var binder = (NavigateBinder)args.Binder;
        // The bound URL is shown as written; the format receives the session name first and the
        // URL second.
        args.Builder.AppendFormat(R.ActivityTaglineBrowserNavigate_f, binder.SessionName, binder.Url);
    }
}
