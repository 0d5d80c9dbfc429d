/*
 * Explicit error codes for mouse moves. Their declaration order does not follow their numeric
 * order.
 */
namespace BelveNex.Plugins.Dissection
{
    public enum MoveMouseError
    {
        CantFindFocusedWindow = 20179,
        PixelIsOutsideScreen = 20012,
        CursorCantBeMoved = 20110,
    }
}
