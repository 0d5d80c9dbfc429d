namespace BelveNex.Plugins.Dissection
{
    /// <summary>
    /// Invalid is first (0), so an uninitialized KeyMode reads as not valid rather than as a real
    /// mode.
    /// </summary>
    public enum KeyMode
    {
        /// <summary>
        /// Not valid
        /// </summary>
        Invalid,
        /// <summary>
        /// Key is down and up iff there is a Press
        /// </summary>
        Simple,
        /// <summary>
        /// Key is down any time there is a Press
        /// </summary>
        TogglableOn,
        /// <summary>
        /// Key is up any time there is a Press
        /// </summary>
        TogglableOff,
        /// <summary>
        /// Key is up and down if there is a Press
        /// </summary>
        Tappable,
        /// <summary>
        /// Needs Hold and Release
        /// </summary>
        Holdable,
        /// <summary>
        /// Absolute outliers like DELAY and HOTSTRING
        /// </summary>
        Special
    }
}
