/*
 * Chooses the first (0), last (1) or all (2) selected items. Its Parameter strings and values
 * match the first three members of ListItemSelectionMode.
 */
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins.Dissection
{
    public enum ListItemQueryMode: int
    {
        [EnumMarkup(Parameter = "first_selection", ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R))]
        FirstItem = 0,

        [EnumMarkup(Parameter = "last_selection", ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R))]
        LastItem = 1,

        [EnumMarkup(Parameter = "all_selection", ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R))]
        AllItems = 2
    }
}
