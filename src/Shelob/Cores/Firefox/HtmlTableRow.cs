/*
 * Wraps a tr element. Initialize attaches a CellCollection that resolves cells lazily by appending
 * "cells[i]" paths to the row's reference. No cell is registered until it is indexed.
 */
using System;
using System.Collections.Generic;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	internal class HtmlTableRow : HtmlElement, IHtmlTableRow
	{
		/// <summary>
		/// A collection of all the cells contained in this row.
		/// </summary>
		public IHtmlTableCellCollection Cells
		{
			get;
			private set;
		}

		protected override void Initialize()
		{
			base.Initialize();
			// Runs inside DomNode.Create after the id and connector are set, so the collection's
			// later queries can use this row's reference.
			this.Cells = new CellCollection(this);
		}

		private class CellCollection : IHtmlTableCellCollection
		{
			private HtmlElement mContainer;

			public CellCollection(HtmlElement container)
			{
				mContainer = container;
			}

			public IHtmlTableCell this[int index]
			{
				// Each access registers a new reference, for example JsId + ".cells[2]" for index
				// 2. It returns null if registration fails or the created wrapper is not an
				// IHtmlTableCell.
				get { return mContainer.CreateChild(String.Format("cells[{0}]", index)) as IHtmlTableCell; }
			}

			public int Count
			{
				// Falls back to 0 cells when the length response is not an integer.
				get { return mContainer.GetIntProperty("cells.length", 0); }
			}

			public IEnumerator<IHtmlTableCell> GetEnumerator()
			{
				// The count is read once, so cells added or removed during enumeration do not
				// change the loop bound.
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
