using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "close",
        BinderType = typeof(CloseBinder),
        BelongsTo = typeof(BrowserLegacyAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserClose",
        TitleResource = "ActivityTitleBrowserClose",
        HelpId = 1006403,
        CategoryResource = "CategoryBrowser",
        KeywordsResource = "KeywordsBrowserClose"
    )]
    public class CloseActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            CloseBinder binder = (CloseBinder)args.Binder;
            args.Builder.AppendFormat(R.ActivityTaglineBrowserClose_f, binder.SessionName);
        }
    }
}
