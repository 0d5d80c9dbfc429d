using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using OpenQA.Selenium.Remote;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.FirefoxSelenium;

public class FirefoxSeleniumDriverWrapper : SeleniumDriverWrapper
{
    public FirefoxSeleniumDriverWrapper(IWebDriver driver) : base(driver)
    {
    }

    public override bool CompareElements(IWebElement el1, IWebElement el2)
    {
        //in older Firefox driver versions the ID of the element changes after hover/mouse over, so we use bounding coordinates to compare them
        if (el1 is WebElement remoteWebElement1
            && el2 is WebElement remoteWebElement2)
            return remoteWebElement1.Coordinates.AuxiliaryLocator.ToString() == remoteWebElement2.Coordinates.AuxiliaryLocator.ToString();
        else
            return false;
    }
}
