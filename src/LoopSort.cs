/*
 * Sort orders None 0, Ascending 1 and Descending 2, each set explicitly and tagged with a
 * Parameter string. Because None is 0, it is the default value of the type.
 */
using BelveNex.Utilities.UI.Attributes;

using ArsvcResources = global::BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum LoopSort : int
    {
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "none")]
        None = 0,

        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "ascending")]
        Ascending = 1,

        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "descending")]
        Descending = 2
    }
}
