/*
 * Registers the step that switches a browser session to an existing tab, and describes which tab
 * is chosen.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using BelveNex.Plugins.Utilities;
using BelveNex.Resources.Plugins.Web;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1006916, LabelResource = "ActivityLabelBrowserSwitchTab",
    TitleResource = "ActivityTitleBrowserSwitchTab", CategoryResource = "CategoryTab",
    KeywordsResource = "KeywordsBrowserSwitchTab")]
[Activity(Id = "switchtab", BelongsTo = typeof(BrowserAction), BinderType = typeof(SwitchTabBinder))]
public class SwitchTabActivity : ActivityInfo
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        base.DescribeStep(args);
        var binder = (SwitchTabBinder)args.Binder;
        // The searched value comes first, then the label of the SearchBy option, then the session
        // name. The tagline therefore shows the value next to the kind of match used to compare
        // it.
        args.Builder.AppendFormat(R.ActivityTaglineBrowserSwitchToExistingTab, binder.Value,
            binder.SearchBy.GetLabel(), binder.SessionName);
    }
}
