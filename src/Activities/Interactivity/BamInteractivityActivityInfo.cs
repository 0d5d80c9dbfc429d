/*
 * Base class for the interactivity activities. Its helper turns a binder's window filters and
 * enabled object properties into one readable criteria string, which its subclasses' DescribeStep
 * overrides insert into their own formats.
 */
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.Interactivity;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [ComVisible(false)]
    public abstract class BamInteractivityActivityInfo : ActivityInfo
    {
        /// <summary>
        /// Fragments are collected in a fixed order: window title, class and handle, then each
        /// enabled object property in collection order, with disabled properties skipped. For
        /// example, a title filter plus one enabled property yields "title part, property part",
        /// while no active criteria at all returns DescNoCriteria instead of an empty string.
        /// </summary>
        protected string GetLocationDescription(BamInteractivityBinder binder)
        {
            List<string> description = new List<string>();

            if (binder.IsFilteredByWindowTitle)
                description.Add(string.Format(BelveNex.Resources.Plugins.Dissection.R.DescWindowTitle_f, binder.WindowTitle));
            if (binder.IsFilteredByWindowClass)
                description.Add(string.Format(BelveNex.Resources.Plugins.Dissection.R.DescWindowClass_f, binder.WindowClass));
            if (binder.IsFilteredByWindowHandle)
                description.Add(string.Format(BelveNex.Resources.Plugins.Dissection.R.DescWindowHandle_f, binder.WindowHandle));

            foreach (ObjectPropertyBinding property in binder.ObjectProperties)
                if (property.IsEnabled)
                    description.Add(string.Format(Resources.Plugins.Dissection.R.DescObjectProperty_f, property.Name, property.Value));

            if (description.Count < 1)
                return Resources.Plugins.Dissection.R.DescNoCriteria;
            else
                return string.Join(", ", description);
        }
    }
}
