/*
 * Registers the "inject_javascript" Selenium browser activity with ExpandRuntimeAttributes turned
 * off. The R alias points to the Dissection resources, which supply the taglines, while the
 * metadata names the Web resources explicitly. The tagline mentions a file name only when the
 * script does not come from the embedded source.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Resources.Plugins.Web;
using R=BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium
{
    [Activity(
        Id = "inject_javascript",
        BinderType = typeof(InjectJavaScriptBinder),
        BelongsTo = typeof(BrowserAction),
        ExpandRuntimeAttributes = false
    )]
    [ActivityMetadata(
        ResourceClass = typeof(BelveNex.Resources.Plugins.Web.R),
        LabelResource = "ActivityLabelBrowserInjectJavaScript",
        TitleResource = "ActivityTitleBrowserInjectJavaScript",
        HelpId = 1209,
        CategoryResource = "CategoryManipulation",
        KeywordsResource = "KeywordsBrowserInjectJavaScript" )]
    public class InjectJavaScriptActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // A soft cast is used, so a binder of another type appends nothing instead of
            // throwing; base.DescribeStep is not called here.
            var binder = args.Binder as InjectJavaScriptBinder;
            var builder = args.Builder;

            if (binder != null)
            {
                // Embedded scripts are described by session alone. Any other ScriptType adds
                // Filename, and that argument comes before the session.
                if (binder.ScriptType == ScriptType.Embedded)
                {
                    builder.AppendFormat(R.ActivityWebInjectJavaScript, binder.SessionName);
                }
                else
                {
                    builder.AppendFormat(R.ActivityWebInjectJavaScript_file, binder.Filename, binder.SessionName);
                }
            }
        }
    }
}
