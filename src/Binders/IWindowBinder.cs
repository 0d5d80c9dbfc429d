

namespace BelveNex.Plugins.Dissection.Binders
{
    /// <summary>
    /// Provides common functionality for bindings that interact with a window
    /// </summary>
    public interface IWindowBinder
    {
        string WindowTitle { get; set; }
        string WindowClass { get; set; }
        string WindowHandle { get; set; }
        bool IsFilteredByWindowTitle { get; set; }
        bool IsFilteredByWindowClass { get; set; }
        bool IsFilteredByWindowHandle { get; set; }
        AccessibilityEngine AccessibilityEngine { get; set; }
    }
}
