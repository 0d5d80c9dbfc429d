/*
 * Wraps a div element and, on construction, wraps each of its direct children through the
 * CreateElement factory, so every child gets its specialised type.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using System.Linq;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    class HtmlDivision : HtmlElement, IHtmlDivision
    {
        /// <summary>
        /// Initialize the Division Element
        /// </summary>
        /// <param name="element"></param>

        public HtmlDivision(HtmlElement element) : base(element.SeleniumElement)
        {
            // The XPath selects direct element children only; a nested div, list or table builds
            // its own children in turn.
            ChildElements = SeleniumElement.FindElements(By.XPath("./child::*")).Select(HtmlElement.CreateElement).ToList();
        }
    }
}
