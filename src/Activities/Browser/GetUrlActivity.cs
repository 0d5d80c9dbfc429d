/*
 * Registers the "get_url" legacy browser activity with GetUrlBinder. Its step tagline names the
 * session whose current address is read and the variable that receives it.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "get_url",
        BinderType = typeof(GetUrlBinder),
        BelongsTo = typeof(BrowserLegacyAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserGetUrl",
        TitleResource = "ActivityTitleBrowserGetUrl",
        HelpId = 1006406,
        CategoryResource = "CategoryInformation",
        KeywordsResource = "KeywordsBrowserGetUrl") ]
    public class GetUrlActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            GetUrlBinder binder = (GetUrlBinder)args.Binder;
            // The session goes into the first placeholder and the result variable into the second.
            args.Builder.AppendFormat(R.ActivityTaglineBrowserGetUrl_f, binder.SessionName, binder.ResultVariable);
        }
    }
}
