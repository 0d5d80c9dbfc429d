/*
 * Two select operations, Select 0 and SelectIf 1 by declaration order, tagged "select" and
 * "selectif" like the conditional pair in CheckAction.
 */
using BelveNex.Utilities.UI.Attributes;

using ArsvcResources = global::BelveNex.Resources.Plugins.Dissection.R;


namespace BelveNex.Plugins.Dissection
{
    public enum SelectAction
    {
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "select")]
        Select,

        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "selectif")]
        SelectIf
    }
}
