/*
 * Marks a script as Embedded (0) or External (1). Both values are explicit and tagged "embedded"
 * and "external".
 */
using BelveNex.Utilities.UI.Attributes;

using ArsvcResources = global::BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum ScriptType : int
    {
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "embedded")]
        Embedded = 0,

        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "external")]
        External = 1
    }
}
