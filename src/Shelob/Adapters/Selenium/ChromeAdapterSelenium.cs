/*
 * Chrome's Selenium adapter: the constructor installs a ChromeBrowserSelenium as Browser,
 * BrowserType reports Chrome, and IsAttachable always returns true.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.ChromeSelenium;

namespace BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium
{
    public class ChromeAdapterSelenium : SeleniumAdapter
    {
        #region Fields

        public const string WINDOW_CLASS = "Chrome_WidgetWin_1";

        #endregion

        #region Constructors

        public ChromeAdapterSelenium()
        {
            Browser = new ChromeBrowserSelenium();
        }

        #endregion

        public override BrowserType BrowserType => BrowserType.Chrome;
        public override bool IsAttachable()
        {
            return true;
        }
    }
}
