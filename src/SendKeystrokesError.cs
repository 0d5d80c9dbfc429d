/*
 * Explicit int error codes for sending keystrokes. BlockInputFailed shares the value 20177 with
 * LockInputError.LockInputFailed.
 */
namespace BelveNex.Plugins.Dissection
{
    public enum SendKeystrokesError: int
    {
        SendKeyFailed = 20115,
        BlockInputFailed = 20177,
        PasteFailed = 20117,
        ReleaseFailed = 20119,
    }
}
