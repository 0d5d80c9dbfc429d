using BelveNex.Plugins.Dissection.Binders;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Resources.Plugins.Dissection;
using BelveNex.Resources.Plugins.Web;
using BelveNex.Utilities.UI.Attributes;
using R = BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum WindowError
    {
        PixelOutOfRange = 20012,
        CannotCloseWindow = 20033,
        CannotFocusWindow = 20034,
        CannotResizeWindow = 20166,
        CannotMoveWindow = 20165,
    }

    public enum WaitType
    {
        /// <summary>
        /// Wait for an object or window to open.
        /// </summary>
        [EnumMarkup(LabelResource = "EnumLabelWaitOpen", ResourceClass = typeof(R), Parameter = "open")]
        Open,

        /// <summary>
        /// Wait for an object or window to close.
        /// </summary>
        [EnumMarkup(LabelResource = "EnumLabelWaitClose", ResourceClass = typeof(R), Parameter = "close")]
        Close,

        /// <summary>
        /// Wait for an object or window to be in focus.
        /// </summary>
        [EnumMarkup(LabelResource = "EnumLabelWaitGainFocus", ResourceClass = typeof(R), Parameter = "focus")]
        GainFocus,

        /// <summary>
        /// Wait for an object or window to lose focus (be in the background).
        /// </summary>
        [EnumMarkup(LabelResource = "EnumLabelWaitLoseFocus", ResourceClass = typeof(R), Parameter = "background")]
        LoseFocus
    }

    /// <summary>
    /// Defines the placement for a window.
    /// </summary>
    public enum WindowPlacement
    {
        /// <summary>
        /// Place window at the upper left corner of the current window.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "upper_left")]
        UpperLeft = 0,
        /// <summary>
        /// Place window at the upper right corner of the current window.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "upper_right")]
        UpperRight = 1,
        /// <summary>
        /// Place window at the lower right corner of the current window.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "lower_right")]
        LowerRight = 2,
        /// <summary>
        /// Place window at the lower left corner of the current window.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "lower_left")]
        LowerLeft = 3,
        /// <summary>
        /// Center window.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "center")]
        Center = 4,
        /// <summary>
        /// Set position and size coordinates of window.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "custom")]
        Custom = 5,
    }

    /// <summary>
    /// Defines the condition under which an OpenUntil (or similar) loop will continue.
    /// </summary>
    public enum WindowStateCondition
    {
        /// <summary>
        /// Loop while target full window exists.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "open")]
        Exists = 0,

        /// <summary>
        /// Loop while target full window does not exist.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "close")]
        DoesNotExist = 1,

        /// <summary>
        /// Loop while target full window is in focus.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "focus")]
        IsFocused = 2,

        /// <summary>
        /// Loop while target full window is not in focus.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "background")]
        IsNotFocused = 3,
    }

    /// <summary>
    /// Represents selection modes for DissectionGetText.
    /// </summary>
    public enum TextProperty
    {
        /// <summary>
        /// Best guess.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "autodetect")]
        AutoDetect,

        /// <summary>
        /// The name property of the object.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "name")]
        NameProperty,

        /// <summary>
        /// The value property of the object.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "value")]
        ValueProperty,
    }

    public enum TreeItemSelectionMode
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "first_selection")]
        SelectFirstWithText,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "last_selection")]
        SelectLastWithText
    }
}
