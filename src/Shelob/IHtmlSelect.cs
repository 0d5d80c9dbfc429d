/*
 * A form field holding its option elements and the index of the current selection.
 */
using System.Collections.Generic;

namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlSelect : IHtmlFormElement
    {
        int SelectedIndex { get; set; }
        List<IHtmlElement> Options { get; set; }
    }
}
