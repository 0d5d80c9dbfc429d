/*
 * Builds the readable search-criteria phrase that the legacy browser activities use to say which
 * page element a step targets. GetSearchCriteria turns each lookup enabled on the binder into a
 * formatted fragment, joins the fragments, and adds a match-number clause when a specific match is
 * requested. Subclasses embed the returned string in their DescribeStep taglines.
 */
using System;
using System.Collections.Generic;

using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Plugins.Dissection.Shelob;
using R = BelveNex.Resources.Plugins.Web.R;

namespace BelveNex.Plugins.Dissection.Activities.Browser
{
    /// <summary>
    /// Shared base for the legacy activities that locate elements; it keeps no state, so
    /// GetSearchCriteria depends only on the binder passed in.
    /// </summary>
    public abstract class BrowserActivity : ActivityInfo
    {
        public string GetSearchCriteria(BrowserBinder binder)
        {
            List<string> componentCollection = new List<string>();
            // The path is added whenever it is non-empty, while every other criterion below
            // depends on its own enable flag and is added even if its value is empty.
            if (!String.IsNullOrEmpty(binder.DomPath))
                componentCollection.Add(String.Format(R.ActivityTaglineBrowserSearchPath_f, binder.DomPath));
            if (binder.IsFindByTagEnabled)
                componentCollection.Add(String.Format(R.ActivityTaglineBrowserSearchElementTag_f, binder.Tag));
            if (binder.IsFindByIdEnabled)
                componentCollection.Add(String.Format(R.ActivityTaglineBrowserSearchElementId_f, binder.Id));
            if (binder.IsFindByNameEnabled)
                componentCollection.Add(String.Format(R.ActivityTaglineBrowserSearchElementName_f, binder.Name));
            if (binder.IsFindByContentEnabled)
                componentCollection.Add(String.Format(R.ActivityTaglineBrowserSearchElementContent_f, binder.Content));
            if (binder.IsFindByAttributeEnabled)
            {
                // Each attribute adds its own fragment, so two attributes give two list entries;
                // an empty Attributes list adds nothing even with the flag on.
                foreach (HtmlAttribute htmlAttr in binder.Attributes)
                    componentCollection.Add(String.Format(R.ActivityTaglineBrowserSearchElementAttribute_f, htmlAttr.Name, htmlAttr.Value));
            }
            // With no fragments the "none" resource replaces the list, and without
            // UseSpecificMatch the second argument is an empty string. Example: DomPath "body/div"
            // plus Id "login" gives two fragments joined with "; ".
            return String.Format(R.ActivityTaglineBrowserSearchCriteria_f, (componentCollection.Count > 0 ? String.Join("; ", componentCollection) : R.ActivityTaglineBrowserSearchNone), (binder.UseSpecificMatch ? String.Format(R.ActivityTaglineBrowserSearchMatchNo_f, binder.MatchIndex) : String.Empty));
        }
    }
}
