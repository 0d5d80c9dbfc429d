/*
 * A read-only, indexable and countable sequence of HTML elements that can also be enumerated.
 */
using System.Collections.Generic;

namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlElementCollection : IEnumerable<IHtmlElement>
    {
        IHtmlElement this[int index] { get; }
        int Count { get; }
    }
}
