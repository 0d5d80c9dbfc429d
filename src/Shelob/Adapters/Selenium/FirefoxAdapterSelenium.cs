/*
 * Firefox's Selenium adapter: the constructor installs a FirefoxBrowserSelenium as Browser,
 * BrowserType reports Firefox, and IsAttachable always returns true.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.FirefoxSelenium;

namespace BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium
{
    public class FirefoxAdapterSelenium : SeleniumAdapter
    {
        #region Fields

        public const string WINDOW_CLASS = "MozillaWindowClass";

        #endregion

        #region Constructors

        public FirefoxAdapterSelenium()
        {
            Browser = new FirefoxBrowserSelenium();
        }

        #endregion

        public override BrowserType BrowserType => BrowserType.Firefox;
        public override bool IsAttachable()
        {
            return true;
        }
    }
}
