/*
 * Registers the step that collects tab details from a browser session into a dataset, and
 * describes it after the base text.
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

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1006925, LabelResource = "ActivityLabelBrowserTabDetails",
    TitleResource = "ActivityTitleBrowserTabDetails", CategoryResource = "CategoryTab",
    KeywordsResource = "KeywordsBrowserTabDetails")]
[Activity(Id = "details", BelongsTo = typeof(BrowserAction), BinderType = typeof(TabDetailsBinder))]
public class TabDetailsActivity : ActivityInfo
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        base.DescribeStep(args);

        var binder = (TabDetailsBinder)args.Binder;
        // The session name and the dataset name fill the tab details tagline in that order; no
        // search criteria are shown for this step.
        args.Builder.AppendFormat(R.ActivityTaglineBrowserTabDetails_f, binder.SessionName, binder.DatasetName);
    }
}
