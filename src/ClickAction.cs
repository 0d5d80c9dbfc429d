/*
 * Click kinds as plain int values with no markup attributes, running from Single at 0 to Release
 * at 3.
 */
namespace BelveNex.Plugins.Dissection
{
    public enum ClickAction : int
    {
        Single,
        Double,
        Hold,
        Release

    }
}
