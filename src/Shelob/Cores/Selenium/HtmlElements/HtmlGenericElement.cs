using OpenQA.Selenium;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    /// <summary>
    /// A generic HtmlElement to represent any HTML element in the DOM.
    /// </summary>
    public class HtmlGenericElement : HtmlElement
    {
        public HtmlGenericElement(SeleniumElement element, SeleniumDriverWrapper driver) : base(element) { }

        /// <summary>
        /// Wraps the same Selenium element as the given wrapper; no other state of that wrapper is
        /// carried over.
        /// </summary>
        public HtmlGenericElement(HtmlElement element) : base(element.SeleniumElement) { }
    }
}
