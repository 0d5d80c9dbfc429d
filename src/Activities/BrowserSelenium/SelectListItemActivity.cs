/*
 * Registers the list item selection step and describes it from its bound settings. The description
 * is built from four appended parts. First comes a singular or plural lead with the session and
 * search criteria. Then comes a clause for the selection mode, followed by an optional
 * add-to-selection note and an optional wait clause.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using BelveNex.Plugins.Utilities;
using BelveNex.Resources.Plugins.Web;
using System.Linq;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1006928, LabelResource = "ActivityLabelBrowserSelectListItem",
    TitleResource = "ActivityTitleBrowserSelectListItem", CategoryResource = "CategoryManipulation",
    KeywordsResource = "KeywordsBrowserSelectListItem")]
[Activity(Id = "select_list_item", BelongsTo = typeof(BrowserAction),
    BinderType = typeof(SelectListItemBinder))]
public class SelectListItemActivity : BrowserActivity
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        var binder = (SelectListItemBinder)args.Binder;
        var builder = args.Builder;

        // Both select-all modes use the plural lead text; every other mode uses the singular one,
        // followed by the same session and criteria format.
        if (binder.SelectionMode is ListItemSelectionMode.SelectAllWithText or ListItemSelectionMode.SelectAll)
            builder.Append(R.ActivityTaglineBrowserSelectListItems)
                .AppendFormat(R.ActivityTaglineBrowserSelectListItem_f, binder.SessionName,
                    GetSearchCriteria(binder));
        else
            builder.Append(R.ActivityTaglineBrowserSelectListItem).AppendFormat(R.ActivityTaglineBrowserSelectListItem_f,
                binder.SessionName,
                GetSearchCriteria(binder));

        // Mode clauses come from the shared Dissection resources. SelectAll needs no parameter,
        // while the other modes pass ActionParam as the text or the index. A mode not listed here
        // adds no clause.
        if (binder.SelectionMode is ListItemSelectionMode.SelectAll)
            builder.Append(Resources.Plugins.Dissection.R.DescInputSelectListItemAllItems);
        else if (binder.SelectionMode is ListItemSelectionMode.SelectAllWithText)
            builder.AppendFormat(Resources.Plugins.Dissection.R.DescInputSelectListItemAllWithText_f, binder.ActionParam);
        else if (binder.SelectionMode is ListItemSelectionMode.SelectAtIndex)
            builder.AppendFormat(Resources.Plugins.Dissection.R.DescInputSelectListItemWithIndex, binder.ActionParam);
        else if (binder.SelectionMode is ListItemSelectionMode.SelectFirstWithText)
            builder.AppendFormat(Resources.Plugins.Dissection.R.DescInputSelectListItemFirstWithText_f, binder.ActionParam);
        else if (binder.SelectionMode is ListItemSelectionMode.SelectLastWithText)
            builder.AppendFormat(Resources.Plugins.Dissection.R.DescInputSelectListItemLastWithText_f, binder.ActionParam);

        if (binder.AddToSelection)
            builder.Append(Resources.Plugins.Dissection.R.DescInputSelectListItemAddToSelection);

        // The wait clause is added only when waiting is on and a delay amount is given. The unit
        // picks the format: for example, Seconds with "5" fills the seconds pause text with 5. An
        // unlisted unit adds nothing.
        if (binder.WaitFor && !string.IsNullOrEmpty(binder.DelayUnits))
            if (binder.DelayMeasure == DelayUnitMeasure.Milliseconds)
                builder.AppendFormat(R.DescribeWaitPauseForMilliseconds_f, binder.DelayUnits);
            else if (binder.DelayMeasure == DelayUnitMeasure.Seconds)
                builder.AppendFormat(R.DescribeWaitPauseForSeconds_f, binder.DelayUnits);
            else if (binder.DelayMeasure == DelayUnitMeasure.Minutes)
                builder.AppendFormat(R.DescribeWaitPauseForMinutes_f, binder.DelayUnits);
            else if (binder.DelayMeasure == DelayUnitMeasure.Hours)
                builder.AppendFormat(R.DescribeWaitPauseForHours_f, binder.DelayUnits);
    }
}
