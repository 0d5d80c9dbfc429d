/*
 * Shared text builders for window activities. GetTrackingDescription turns a window binder's
 * active filters into one criteria phrase. GetAdvancedDescription concatenates phrases for
 * including hidden windows and for each value stored into a variable or dataset.
 * BuildObjectProperties formats the enabled property filters of one object set. Subclasses call
 * the tracking text first and the advanced text second, appending both to the step's builder.
 */
using System.Collections.Generic;
using System.Text;
using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Binders.Window;
using BelveNex.Resources.Plugins.Dissection;

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    public abstract class BamWindowActivityInfo : ActivityInfo
    {
        /// <summary>
        /// Disabled properties are skipped. If none is enabled, the result is an empty string
        /// rather than an error.
        /// </summary>
        public static string BuildObjectProperties(IEnumerable<ObjectPropertyBinding> properties)
        {
            var descriptions = new List<string>();

            foreach (var p in properties)
            {
                if (p.IsEnabled)
                    descriptions.Add(string.Format(R.DescProperty_f, p.Name, p.Value));
            }

            return string.Join(", ", descriptions);
        }

        protected string GetTrackingDescription(BamWindowBinder binder)
        {
            var parts = new List<string>();

            if (binder.IsFilteredByWindowTitle)
                parts.Add(string.Format(R.DescWindowTitle_f, binder.WindowTitle));

            if (binder.IsFilteredByWindowClass)
                parts.Add(string.Format(R.DescWindowClass_f, binder.WindowClass));

            if (binder.IsFilteredByWindowHandle)
                parts.Add(string.Format(R.DescWindowHandle_f, binder.WindowHandle));

            // Each enabled property set becomes one comma-joined group, and groups are separated
            // by semicolons. For example, two enabled sets with properties p1, p2 and p3 give "p1,
            // p2; p3" inside the must-contain phrase.
            if (binder.MustContainObjects)
            {
                var fragment = new List<string>();

                foreach (var objectPropertySetBinding in binder.ObjectPropertySets)
                    if (objectPropertySetBinding.IsFilteringEnabled)
                        fragment.Add(BuildObjectProperties(objectPropertySetBinding.ObjectProperties));

                // The must-contain phrase is added whenever MustContainObjects is true, even if no
                // set has filtering enabled; its list is then empty.
                parts.Add(string.Format(R.DescWindowMustContain_f, string.Join("; ", fragment)));
            }

            // With no filter active, the fixed no-criteria text is returned instead of an empty
            // string.
            if (parts.Count < 1)
                return R.DescNoCriteria;

            return string.Join(", ", parts);
        }

        /// <summary>
        /// Phrases are concatenated with no separator between them, and a binder with every option
        /// off yields an empty string.
        /// </summary>
        protected string GetAdvancedDescription(BamWindowBinder binder)
        {
            var sb = new StringBuilder();

            if (binder.IncludeHiddenWindows)
                sb.Append(R.DescIncludeHiddenWindows);

            if (binder.PopulateWindowTitle)
            {
                sb.AppendFormat(R.DescStoreWindowTitle_f, 
                                                binder.WindowTitleVariable);
            }

            if (binder.PopulateWindowClass)
            {
                sb.AppendFormat(R.DescStoreWindowClass_f, 
                                                binder.WindowClassVariable);
            }

            if (binder.PopulateWindowHandle)
            {
                sb.AppendFormat(R.DescStoreWindowHandle_f,
                                                binder.WindowHandleVariable);
            }

            if (binder.PopulateDataset)
            {
                sb.AppendFormat(R.DescStoreDataset_f, 
                                                binder.ResultDataset);
            }

            return sb.ToString();
        }
    }
}
