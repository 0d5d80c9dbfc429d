/*
 * Chooses the first column (0) or all columns (1) for a list item query. The markup names a
 * ResourceClass but gives no Parameter.
 */
using BelveNex.Utilities.UI.Attributes;

using ArsvcResources = global::BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum ListItemQueryColumns: int
    {
        [EnumMarkup(ResourceClass = typeof(ArsvcResources))]
        FirstColumn = 0,
        [EnumMarkup(ResourceClass = typeof(ArsvcResources))]
        AllColumns = 1
    }
}
