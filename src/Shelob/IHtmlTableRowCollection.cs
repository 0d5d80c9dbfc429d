/*
 * An indexable, countable and enumerable sequence of table rows.
 */
using System.Collections.Generic;

namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlTableRowCollection : IEnumerable<IHtmlTableRow>
    {
        int Count { get; }
        IHtmlTableRow this[int index] { get; }
    }
}
