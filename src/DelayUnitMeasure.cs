/*
 * Time units tagged with Parameter strings, taking the implicit int values Milliseconds 0, Seconds
 * 1, Minutes 2 and Hours 3. A unit inserted before Hours would renumber Hours and every unit below
 * it.
 */
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins.Dissection
{
    public enum DelayUnitMeasure : int
    {
        [EnumMarkup(ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R), Parameter = "milliseconds")]
        Milliseconds,
        [EnumMarkup(ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R), Parameter = "seconds")]
        Seconds,
        [EnumMarkup(ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R), Parameter = "minutes")]
        Minutes,
        [EnumMarkup(ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R), Parameter = "hours")]
        Hours
    }
}
