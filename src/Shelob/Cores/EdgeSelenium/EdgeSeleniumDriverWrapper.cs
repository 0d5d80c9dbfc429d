using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.EdgeSelenium;

//IE driver is a WIP using EdgeWrapper for both drivers
public class EdgeSeleniumDriverWrapper : SeleniumDriverWrapper
{
    /// <summary>
    /// Accepts any IWebDriver; nothing here checks which browser it drives.
    /// </summary>
    public EdgeSeleniumDriverWrapper(IWebDriver driver) : base(driver)
    {
    }
}
