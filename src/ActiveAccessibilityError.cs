/*
 * Numeric error codes for Active Accessibility failures. Every value is set explicitly, so
 * reordering the members leaves the codes unchanged.
 */
namespace BelveNex.Plugins.Dissection
{
    public enum ActiveAccessibilityError
    {
        WindowNotFound = 20032,
        ObjectNotFound = 20169,
        CannotSetValue = 20174,
        CannotCheck = 20173,
        CannotSelect = 20171,
        NoneSelected = 20255,
    }
}
