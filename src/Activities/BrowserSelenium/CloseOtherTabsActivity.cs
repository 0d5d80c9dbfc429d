using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium
{
    [Activity(
        Id = "closeothertabs",
        BinderType = typeof(CloseOtherTabsBinder),
        BelongsTo = typeof(BrowserAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserCloseOtherTabs",
        TitleResource = "ActivityTitleBrowserCloseOtherTabs",
        HelpId = 1006918,
        CategoryResource = "CategoryTab",
        KeywordsResource = "KeywordsBrowserCloseOtherTabs" )]
    public class CloseOtherTabsActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            CloseOtherTabsBinder binder = (CloseOtherTabsBinder)args.Binder;
            args.Builder.AppendFormat(R.ActivityTaglineBrowserCloseOtherTabs_f, binder.SessionName);
        }
    }
}
