/*
 * Presents a list of element wrappers as a read-only indexed, counted and enumerable collection,
 * passing each call through to the list it was given.
 */
using OpenQA.Selenium;
using System.Collections.Generic;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    /// <summary>
    /// Represent a collection of HtmlElements from a search
    /// </summary>
    public class SearchResultCollection : IHtmlElementCollection
    {
        readonly List<IHtmlElement> mElements;

        public SearchResultCollection(List<IHtmlElement> elements)
        {
            // The caller's list is kept, not copied, so later changes to that list show through
            // this collection.
            mElements = elements;
        }

        public IEnumerator<IHtmlElement> GetEnumerator()
        {
            return mElements.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public IHtmlElement this[int index] => mElements[index];

        public int Count => mElements.Count;
    }
}
