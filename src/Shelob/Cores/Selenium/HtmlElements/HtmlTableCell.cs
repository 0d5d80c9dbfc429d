/*
 * Wraps table cells. Header cells reuse the cell wrapper unchanged and differ only in the
 * header-cell interface they expose, which CreateElement picks for th tags.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Utils;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    /// <summary>
    /// Represents a cell in an HTML Table
    /// </summary>
    class HtmlTableCell : HtmlElement, IHtmlTableCell
    {
        /// <summary>
        /// Adds no state of its own; all behaviour comes from the base element wrapper.
        /// </summary>
        public HtmlTableCell(HtmlElement element) : base(element.SeleniumElement){}
    }

    class HtmlTableHeaderCell : HtmlTableCell, IHtmlTableHeaderCell
    {
        public HtmlTableHeaderCell(HtmlElement element) : base(element) { }
    }
}
