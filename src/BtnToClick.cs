/*
 * A plain button choice with no markup attributes, where Left is 0 and Right is 1.
 */
namespace BelveNex.Plugins.Dissection
{
    public enum BtnToClick : int
    {
        Left,
        Right
    }
}
