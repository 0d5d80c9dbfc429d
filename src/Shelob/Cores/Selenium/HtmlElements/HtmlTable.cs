using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    public class HtmlTable : HtmlElement, IHtmlTable
    {
        public HtmlTable(HtmlElement element) : base(element.SeleniumElement)
        {
            var rows = element.SeleniumElement.FindElements(By.XPath("tr|*/tr")).Select(HtmlElement.CreateElement).ToList();
            Rows = new RowCollection(rows);
        }

        /// <summary>
        /// Gets a collection of Table Rows in this table, as IHtmlTableRow.
        /// </summary>
        public IHtmlTableRowCollection Rows { get; }

        /// <summary>
        /// Represents a row collection obtained from table.Rows (partially enumerable)
        /// </summary>
        class RowCollection : IHtmlTableRowCollection
        {
            List<IHtmlElement> mColl;

            public RowCollection(List<IHtmlElement> elements)
            {
                mColl = elements;
            }

            /// <summary>
            /// Gets an IHtmlTableRow of element
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public IHtmlTableRow this[int index] => HtmlElement.CreateElement(mColl[index]) as IHtmlTableRow;

            /// <summary>
            /// The count of Rows in this Table.
            /// </summary>
            public int Count => mColl.Count;

            /// <summary>
            /// GetEnumerator implementation.
            /// </summary>
            /// <returns></returns>
            public IEnumerator<IHtmlTableRow> GetEnumerator()
            {
                for (int count = Count, i = 0; i < count; i++) yield return this[i];
            }

            /// <summary>
            /// GetEnumerator implementation.
            /// </summary>
            /// <returns></returns>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
