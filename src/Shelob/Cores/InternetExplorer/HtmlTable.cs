/*
 * Wraps a TABLE element and exposes its rows as a live collection built once in Initialize. Each
 * row lookup creates a new wrapper from the native rows collection, and Count reads the native
 * length on each call.
 */
using System;
using System.Collections.Generic;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.InternetExplorer
{
	/// <summary>
	/// Object representing an IE &lt;TABLE&gt; element.
	/// This object supports the derivative <see cref="IHtmlTable"/>.
	/// </summary>
	internal class HtmlTable :
		HtmlElement,
		IHtmlTable
	{
		protected override void Initialize()
		{
			base.Initialize();
			// Needs Element, so it must follow base.Initialize.
			Rows = new RowCollection(((mshtml.IHTMLTable)Element).rows);
		}
		#region IHtmlTable members
		public IHtmlTableRowCollection Rows { get; private set; }
		#endregion

		#region Sub-types
		private class RowCollection :
			IHtmlTableRowCollection
		{
			private mshtml.IHTMLElementCollection mColl;

			public RowCollection(mshtml.IHTMLElementCollection container)
			{
				mColl = container;
			}

			#region IHtmlTableRowCollection Members
			public IHtmlTableRow this[int index]
			{
				get
				{
					// Creates a new wrapper on each access, so two reads of the same index give
					// separate objects.
					return (IHtmlTableRow)DomNode.CreateIeElement(
						mColl.item(index, Type.Missing)
						);
				}
			}

			public int Count
			{
				get { return mColl.length; }
			}
			#endregion

			#region IEnumerable<IHtmlTableRow> Members

			public IEnumerator<IHtmlTableRow> GetEnumerator()
			{
				// The count is read once, so rows added during enumeration are not yielded.
				var count = Count;
				for (int i = 0; i < count; i++)
					yield return this[i];
			}

			#endregion

			#region IEnumerable Members

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}

			#endregion
		}
		#endregion
	}
}
