/*
 * Lists the browsers that can be targeted as bit flags, each tagged with the parameter string,
 * label resource and label text used by the enum markup.
 */
using System;

using BelveNex.Resources.Plugins.Web;
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins.Dissection.Shelob
{
    /// <summary>
    /// Flags allows values to be combined with bitwise OR; each member is a distinct power of two,
    /// so Chrome | Firefox is 12 and each bit can still be tested on its own.
    /// </summary>
    [Flags]
    public enum BrowserType
    {
        /// <summary>
        /// DefaultBrowser starts at 1 rather than 0, so no named member equals an empty
        /// combination.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "default", LabelResource = "BrowserDefault", Label = "Default Browser")]
        DefaultBrowser = 1,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "ie", LabelResource = "BrowserIeSelenium", Label = "Internet Explorer")]
        InternetExplorer = 2,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "firefox", LabelResource = "BrowserFirefoxSelenium", Label = "Firefox")]
        Firefox = 4,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "chrome", LabelResource = "BrowserChromeSelenium", Label = "Chrome")]
        Chrome = 8,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "safari", LabelResource = "BrowserSafariSelenium", Label = "Safari")]
        Safari = 16,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "edge", LabelResource = "BrowserEdgeSelenium", Label = "Edge")]
        Edge = 32,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "opera", LabelResource = "BrowserOperaSelenium", Label = "Opera")]
        Opera = 64
    }
}
