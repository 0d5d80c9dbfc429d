/*
 * An indexable, countable and enumerable sequence of table cells.
 */
using System.Collections.Generic;

namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlTableCellCollection : IEnumerable<IHtmlTableCell>
    {
        int Count { get; }
        IHtmlTableCell this[int index] { get; }
    }
}
