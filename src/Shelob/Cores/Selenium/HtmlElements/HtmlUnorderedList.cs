/*
 * Wraps a ul element and, on construction, builds its child list from list items, each given its
 * specialised type by CreateElement.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using System.Linq;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    class HtmlUnorderedList : HtmlElement, IHtmlUnorderedList
    {
        /// <summary>
        /// Initialize the UnorderedList control.
        /// </summary>
        /// <param name="element"></param>
        public HtmlUnorderedList(HtmlElement element) : base(element.SeleniumElement)
        {
            // The relative XPath "li" matches direct li children only, so items of nested lists
            // and any other child tags are left out.
            var listItems = element.SeleniumElement.FindElements(By.XPath("li"));
            ChildElements = listItems.Select(HtmlElement.CreateElement).ToList();
        }
    }
}
