/*
 * Checkbox operations, each tagged with an EnumMarkup Parameter string. The values run from 0 to 4
 * in the order they are declared.
 */
using BelveNex.Utilities.UI.Attributes;

using ArsvcResources = global::BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum CheckAction
    {
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "check")]
        Check,

        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "uncheck")]
        Uncheck,

        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "toggle")]
        Toggle,

        /// <summary>
        /// CheckIf (3) and UncheckIf (4) carry their own Parameter strings, "checkif" and
        /// "uncheckif", which are separate from the plain "check" and "uncheck".
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "checkif")]
        CheckIf,

        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "uncheckif")]
        UncheckIf
    }
}
