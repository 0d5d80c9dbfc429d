using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    /// <summary>
    /// Unlike the list and division wrappers, no child elements are collected here.
    /// </summary>
    class HtmlTextArea : HtmlElement
    {
        /// <summary>
        /// Initialize the textarea Element
        /// </summary>
        /// <param name="element"></param>
        public HtmlTextArea(HtmlElement element) : base(element.SeleniumElement) { }
    }
}
