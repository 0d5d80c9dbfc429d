/*
 * Names kinds of elements to select, with Any first and so the default value.
 */
namespace BelveNex.Plugins.Dissection.Shelob
{
    public enum SelectionMode
    {
        Any,
        Tables,
        Checkboxes,
        ListItems,
        MenuItems
    }
}
