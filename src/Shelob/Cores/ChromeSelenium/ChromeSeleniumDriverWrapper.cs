/*
 * Wraps a Chrome IWebDriver in the shared SeleniumDriverWrapper behavior.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.ChromeSelenium;

public class ChromeSeleniumDriverWrapper : SeleniumDriverWrapper
{
    public ChromeSeleniumDriverWrapper(IWebDriver driver) : base(driver)
    {
    }
}
