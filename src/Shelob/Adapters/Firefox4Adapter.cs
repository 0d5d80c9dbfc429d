/*
 * Adapts the Firefox adapter to Gecko 2 builds by supplying a Firefox4Browser, the
 * MozillaWindowClass window class and different launch arguments; every other behaviour comes from
 * FirefoxAdapter.
 */
using System.Diagnostics;

using BelveNex.Plugins.Dissection.Shelob.Cores;

namespace BelveNex.Plugins.Dissection.Shelob.Adapters
{
    internal class Firefox4Adapter : FirefoxAdapter
    {
        public const string OUTER_WINDOW_CLASS = "MozillaWindowClass";

        protected override FirefoxBrowser CreateBrowser()
        {
            return new Firefox4Browser();
        }

        protected override string OuterWindowClass
        {
            get { return Firefox4Adapter.OUTER_WINDOW_CLASS; }
        }

        /// <summary>
        /// This is the same class as the outer window, so IsDocumentFrame accepts the top-level
        /// window itself.
        /// </summary>
        protected override string ContentWindowClass
        {
            get { return Firefox4Adapter.OUTER_WINDOW_CLASS; }
        }

        protected override Process CreateProcess()
        {
            // Open a window with an overlay.
            return Process.Start(GetBrowserPath(BrowserType), @"-amrc-enable -new-tab about:");
        }
    }
}
