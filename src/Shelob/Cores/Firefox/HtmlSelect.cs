/*
 * Wraps a select element. Text is read and written through script helper functions that take the
 * element reference, while SelectedIndex and Value read and set the element's properties directly.
 */
using System;
using System.Collections.Generic;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	internal class HtmlSelect : HtmlElement, IHtmlSelect
	{
		public override string Text
		{
			get
			{
				string request = "_amStg(" + this.JsId + ")";
				return this.GetString(request);
			}
			set
			{
				string request = "_amSts(" + this.JsId + "," + value.QuoteAndEscape() + ")";
				this.Execute(request);
			}
		}

		public int SelectedIndex
		{
			// Returns -1 when the response does not parse as an integer.
			get { return this.GetIntProperty("selectedIndex", -1); }
			set { SetProperty("selectedIndex", value); }
		}

		public string Value
		{
			get { return this.GetStringProperty("value"); }
			set { SetProperty("value", value); }
		}

		public List<IHtmlElement> Options
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}
	}
}
