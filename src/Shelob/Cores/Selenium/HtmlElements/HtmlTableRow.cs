using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Utils;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    class HtmlTableRow : HtmlElement, IHtmlTableRow
    {
        /// <summary>
        /// Initialize the Html Row Element
        /// </summary>
        /// <param name="element"></param>
        public HtmlTableRow(HtmlElement element) : base(element.SeleniumElement)
        {
            // Matches direct td and th children in document order, so header and data cells share
            // one index sequence.
            var cells = element.SeleniumElement.FindElements(By.XPath("td|th")).Select(HtmlElement.CreateElement).ToList();
            Cells = new CellCollection(cells);
        }

        /// <summary>
        /// Gets a collection of Cells in this table row
        /// </summary>
        /// <returns></returns>
        public IHtmlTableCellCollection Cells { get; private set; }

        /// <summary>
        /// Represents a cell collection obtained from htmlRow.Cells
        /// </summary>
        class CellCollection : IHtmlTableCellCollection
        {
            List<IHtmlElement> mColl;

            public CellCollection(List<IHtmlElement> elements)
            {
                // The list is kept as given, not copied.
                mColl = elements;
            }

            /// <summary>
            /// Gets a IHtmlTableCell from the index
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public IHtmlTableCell this[int index] => HtmlElement.CreateElement(mColl[index]) as IHtmlTableCell;

            /// <summary>
            /// Gets the number of cells in this collection
            /// </summary>
            public int Count => mColl.Count;

            /// <summary>
            /// Implements the Ienumerable interface.
            /// </summary>
            /// <returns></returns>
            public IEnumerator<IHtmlTableCell> GetEnumerator()
            {
                // Count is read once before the loop. The indexer rewraps the stored element on
                // every access and casts with as, so an element that is not an IHtmlTableCell
                // comes back as null instead of throwing. An index outside 0 to Count-1 throws
                // from the list.
                for (int count = Count, i = 0; i < count; i++) yield return this[i];
            }

            /// <summary>
            /// Implements the IEnumerable interface.
            /// </summary>
            /// <returns></returns>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
