using System;
using System.Collections.Generic;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	/// <summary>
	/// Contains information about a table element and provides a way for accessing elements within it.
	/// </summary>
	internal class HtmlTable : HtmlElement, IHtmlTable
	{
		/// <summary>
		/// The collection of all rows contained in this element.
		/// </summary>
		public IHtmlTableRowCollection Rows
		{
			get;
			private set;
		}

		protected override void Initialize()
		{
			base.Initialize();
			// Set after base.Initialize so base setup runs first. The collection caches no rows;
			// each access queries the live table.
			this.Rows = new RowCollection(this);
		}

		private class RowCollection : IHtmlTableRowCollection
		{
			private HtmlElement mContainer;

			public RowCollection(HtmlElement container)
			{
				mContainer = container;
			}

			public IHtmlTableRow this[int index]
			{
				get { return mContainer.CreateChild(String.Format("rows[{0}]", index)) as IHtmlTableRow; }
			}

			public int Count
			{
				// A non-integer rows.length reads as 0, so the table then looks empty.
				get { return mContainer.GetIntProperty("rows.length", 0); }
			}

			public IEnumerator<IHtmlTableRow> GetEnumerator()
			{
				// The count is fixed when enumeration begins. Rows added later are skipped.
				int count = Count;
				for (int i = 0; i < count; i++)
				{
					yield return this[i];
				}
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}
		}
	}
}
