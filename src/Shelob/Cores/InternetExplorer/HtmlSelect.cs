/*
 * Wraps a SELECT element, keeping a second typed reference to the native select next to the base
 * Element. Text reads and picks options by their visible text, while SelectedIndex and Value set
 * the native properties without firing events.
 */
using System;
using System.Collections.Generic;
using mshtml;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.InternetExplorer
{
	/// <summary>
	/// Object representing an IE &lt;SELECT&gt; object.
	/// This object supports the derivative <see cref="IHtmlSelect"/>.
	/// </summary>
	internal class HtmlSelect :
		HtmlElement,
		IHtmlSelect
	{
		protected override void Initialize()
		{
			base.Initialize();
			SelectElement = (IHTMLSelectElement)NativeObject;
		}
		protected IHTMLSelectElement SelectElement
		{
			get;
			private set;
		}
		#region IHtmlSelect Members
		public override string Text
		{
			get
			{
				// Returns the text of the first selected option, or null when no option is
				// selected.
				foreach (dynamic option in SelectElement.options)
				{
					IHTMLOptionElement opt = (IHTMLOptionElement)option;
					if (opt.selected)
						return opt.text;
				}
				return null;
			}
			set
			{
				var idx = 0;
				var idxFound = -1;
            foreach (dynamic option in SelectElement.options)
            {
                IHTMLOptionElement opt = (IHTMLOptionElement)option;
					// The match is exact and case-sensitive. With options "A", "B", "C" and value
					// "B", "A" is deselected, the loop stops at index 1, selectedIndex becomes 1
					// and onchange fires.
					var isFound = string.Equals(opt.text, value);
					if (isFound)
					{
						idxFound = idx;
						break;
					}
					// Options before the match are deselected; if none matches, all are deselected
					// and no event fires.
					opt.selected = isFound;
					idx++;
				}
				if (idxFound > -1)
				{
					SelectElement.selectedIndex = idxFound;
					((HTMLSelectElement)SelectElement).FireEvent("onchange");
				}
			}
		}

		public int SelectedIndex
		{
			get { return SelectElement.selectedIndex; }
			set { SelectElement.selectedIndex = value; }
		}

		public string Value
		{
			get { return SelectElement.value; }
			set { SelectElement.value = value; }
		}

		public List<IHtmlElement> Options
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		#endregion
	}
}
