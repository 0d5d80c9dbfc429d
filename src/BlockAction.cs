/*
 * Offers two choices for input, tagged with the Parameter strings "lock" and "unlock". BlockInput
 * is 0 and UnblockInput is 1 by declaration order.
 */
using BelveNex.Utilities.UI.Attributes;

using ArsvcResources = global::BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum BlockAction
    {
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "lock")]
        BlockInput,

        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "unlock")]
        UnblockInput
    }
}
