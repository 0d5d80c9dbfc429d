/*
 * Registers the click step. Its description format is assembled from three resource pieces and
 * then filled once with the session and search criteria.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Resources.Plugins.Web;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using System;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1200, LabelResource = "ActivityLabelBrowserTrigger",
    TitleResource = "ActivityTitleBrowserTrigger", CategoryResource = "CategoryEvents",
    KeywordsResource = "KeywordsBrowserTrigger")]
[Activity(Id = "click", BelongsTo = typeof(BrowserAction), BinderType = typeof(TriggerBinder))]
public class TriggerActivity : BrowserActivity
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        var binder = (TriggerBinder)args.Binder;

        // The tagline is built as click kind, space, mouse button, space, then closing text. For
        // example, Double with Right and no wait gives the double-click, right-button and plain
        // trigger texts joined by spaces.
        var tagline = string.Empty;

        // An unlisted click mode leaves this piece empty, so only the separating space remains.
        switch (binder.ClickActionMode)
        {
            case ClickAction.Single:
                tagline = R.ActivityTaglineBrowserTriggerSingleClick;
                break;
            case ClickAction.Double:
                tagline = R.ActivityTaglineBrowserTriggerDoubleClick;
                break;
            case ClickAction.Hold:
                tagline = R.ActivityTaglineBrowserTriggerHold;
                break;
            case ClickAction.Release:
                tagline = R.ActivityTaglineBrowserTriggerRelease;
                break;
        }

        tagline += " ";

        // An unlisted button likewise adds nothing, so only the following space is appended after
        // the click kind.
        switch (binder.BtnToClickMode)
        {
            case BtnToClick.Left:
                tagline += R.ActivityTaglineBrowserTriggerLeftBtn;
                break;
            case BtnToClick.Right:
                tagline += R.ActivityTaglineBrowserTriggerRightBtn;
                break;
        }

        tagline += " ";

        // WaitForInput chooses the closing text that adds waiting. The finished string, not a
        // single resource, is the format given the session name and search criteria.
        if (binder.WaitForInput)
        {
            tagline += R.ActivityTaglineBrowserTriggerThenWait;
        }
        else
        {
            tagline += R.ActivityTaglineBrowserTrigger;
        }

        args.Builder.AppendFormat(tagline, binder.SessionName,
            GetSearchCriteria(binder));
    }
}
