using OpenQA.Selenium;
using System.Linq;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    class HtmlNavigation : HtmlElement, IHtmlNavigation
    {
        /// <summary>
        /// Wraps only direct element children; text nodes and deeper descendants are not included.
        /// </summary>
        public HtmlNavigation(HtmlElement element) : base(element.SeleniumElement) 
          => ChildElements = element.SeleniumElement.FindElements(By.XPath("./child::*")).Select(CreateElement).ToList();
    }
}
