/*
 * Registers the "exsource" activity for BrowserLegacyAction with ExtractSourceBinder as its
 * binder. It describes the step by naming the browser session and the variable that receives the
 * extracted source.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    [Activity(
        Id = "exsource",
        BinderType = typeof(ExtractSourceBinder),
        BelongsTo = typeof(BrowserLegacyAction)
    )]
    [ActivityMetadata(
        ResourceClass = typeof(R),
        LabelResource = "ActivityLabelBrowserExtractSource",
        TitleResource = "ActivityTitleBrowserExtractSource",
        HelpId = 1006404,
        CategoryResource = "CategoryInformation",
        KeywordsResource = "KeywordsBrowserExtractSource")]
    public class ExtractSourceActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            base.DescribeStep(args);
            // The cast relies on the binder being the type named in BinderType; any other binder
            // throws InvalidCastException.
            ExtractSourceBinder binder = (ExtractSourceBinder)args.Binder;
            args.Builder.AppendFormat(R.ActivityTaglineBrowserExtractSource_f, binder.SessionName, binder.ResultVariable);
        }
    }
}
