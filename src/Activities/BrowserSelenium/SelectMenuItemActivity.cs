/*
 * Registers the menu item selection step and describes it in three parts: a lead naming the
 * session and search criteria, a clause for how the item is chosen, and an optional wait clause.
 * The mode clauses reuse the list item texts from the shared Dissection resources.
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

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1006929, LabelResource = "ActivityLabelBrowserSelectMenuItem",
    TitleResource = "ActivityTitleBrowserSelectMenuItem", CategoryResource = "CategoryManipulation",
    KeywordsResource = "KeywordsBrowserSelectMenuItem")]
[Activity(Id = "select_menu_item", BelongsTo = typeof(BrowserAction),
    BinderType = typeof(SelectMenuItemBinder))]
public class SelectMenuItemActivity : BrowserActivity
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        var binder = (SelectMenuItemBinder)args.Binder;
        var builder = args.Builder;

        builder.Append(R.ActivityTaglineBrowserSelectMenuItem)
            .AppendFormat(R.ActivityTaglineBrowserSelectMenuItem_f, binder.SessionName,
                GetSearchCriteria(binder));

        // Only the index, first-with-text and last-with-text modes add a clause, each passing
        // ActionParam as the index or the text. Any other mode leaves the description at the lead.
        switch (binder.SelectionMode)
        {
            case MenuItemSelectionMode.SelectAtIndex:
                builder.AppendFormat(Resources.Plugins.Dissection.R.DescInputSelectListItemWithIndex,
                    binder.ActionParam);
                break;
            case MenuItemSelectionMode.SelectFirstWithText:
                builder.AppendFormat(Resources.Plugins.Dissection.R.DescInputSelectListItemFirstWithText_f,
                    binder.ActionParam);
                break;
            case MenuItemSelectionMode.SelectLastWithText:
                builder.AppendFormat(Resources.Plugins.Dissection.R.DescInputSelectListItemLastWithText_f,
                    binder.ActionParam);
                break;
        }

        // Wait text appears only when WaitFor is set and DelayUnits is non-empty. The measure
        // picks the milliseconds, seconds, minutes or hours format, and the default branch adds
        // nothing.
        if (binder.WaitFor && !string.IsNullOrEmpty(binder.DelayUnits))
            switch (binder.DelayMeasure)
            {
                case DelayUnitMeasure.Milliseconds:
                    builder.AppendFormat(Resources.Plugins.Web.R.DescribeWaitPauseForMilliseconds_f,
                        binder.DelayUnits);
                    break;
                case DelayUnitMeasure.Seconds:
                    builder.AppendFormat(Resources.Plugins.Web.R.DescribeWaitPauseForSeconds_f,
                        binder.DelayUnits);
                    break;
                case DelayUnitMeasure.Minutes:
                    builder.AppendFormat(Resources.Plugins.Web.R.DescribeWaitPauseForMinutes_f,
                        binder.DelayUnits);
                    break;
                case DelayUnitMeasure.Hours:
                    builder.AppendFormat(Resources.Plugins.Web.R.DescribeWaitPauseForHours_f,
                        binder.DelayUnits);
                    break;
                default:
                    break;
            }
    }
}
