/*
 * Explicit error codes for lock and unlock failures. The value 20177 is also used by
 * SendKeystrokesError.BlockInputFailed.
 */
namespace BelveNex.Plugins.Dissection
{
    public enum LockInputError
    {
        LockInputFailed = 20177,
        UnlockInputFailed = 20178
    }
}
