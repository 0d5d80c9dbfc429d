/*
 * Internet Explorer version of the table row. It takes the row's cells collection from the MSHTML
 * IHTMLTableRow interface once, in Initialize. That collection is then indexed directly instead of
 * through script text.
 */
using System.Collections;
using System.Collections.Generic;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.InternetExplorer
{
  internal class HtmlTableRow : HtmlElement, IHtmlTableRow
  {
    public IHtmlTableCellCollection Cells { get; private set; }

    protected override void Initialize()
    {
      base.Initialize();
      // Base initialization runs first. The cast of Element to mshtml.IHTMLTableRow throws
      // InvalidCastException if the element does not implement that interface.
      this.Cells = new CellCollection(((mshtml.IHTMLTableRow)this.Element).cells);
    }

    private class CellCollection : IHtmlTableCellCollection
    {
      private mshtml.IHTMLElementCollection mColl;

      public CellCollection(mshtml.IHTMLElementCollection container)
      {
        this.mColl = container;
      }

      /// <summary>
      /// Each index read wraps the collection item anew through CreateIeElement.
      /// </summary>
      public IHtmlTableCell this[int index] => HtmlElement.CreateIeElement(this.mColl.item(index));

      public int Count => this.mColl.length;

      public IEnumerator<IHtmlTableCell> GetEnumerator()
      {
        // The length is read once before the loop, so the bound is fixed for the enumeration.
        var count = Count;
        for (var i = 0; i < count; i++)
          yield return this[i];
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return GetEnumerator();
      }
    }
  }
}
