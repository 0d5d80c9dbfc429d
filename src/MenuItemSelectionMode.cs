/*
 * Menu item selection modes with explicit values from 0 to 2, reusing the Parameter strings of
 * ListItemSelectionMode. The "index" mode is 2 here but 4 there, so the numbers cannot be cast
 * between the two types.
 */
using BelveNex.Utilities.UI.Attributes;

using ArsvcResources = global::BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum MenuItemSelectionMode: int
    {
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "first_selection")]
        SelectFirstWithText = 0,
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "last_selection")]
        SelectLastWithText = 1,
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "index")]
        SelectAtIndex = 2
    }
}
