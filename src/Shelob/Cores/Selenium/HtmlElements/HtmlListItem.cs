/*
 * Wraps an li element and, on construction, wraps each of its direct children through
 * CreateElement, so nested lists become list wrappers.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using System.Linq;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    class HtmlListItem : HtmlElement, IHtmlListItem
    {
        /// <summary>
        /// Initialize the ListItem Element
        /// </summary>
        /// <param name="element"></param>
        public HtmlListItem(HtmlElement element) : base(element.SeleniumElement)
        {
            // The XPath selects direct element children of any tag, not only nested lists.
            ChildElements = SeleniumElement.FindElements(By.XPath("./child::*")).Select(HtmlElement.CreateElement).ToList();
        }
    }
}
