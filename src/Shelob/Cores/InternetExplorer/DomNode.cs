/*
 * Wraps Internet Explorer's mshtml DOM objects in the plugin's node types. The factory methods
 * pick a concrete class, attach the native object and set NodeName. They then call Initialize, so
 * subclasses can cache typed views of the native object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using mshtml;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.InternetExplorer {
	internal abstract class DomNode : IDomNode {
		public static IHtmlDocument Create(HTMLDocument doc) {
			HtmlDocument el = new HtmlDocument();
			el.NativeObject = doc;
			el.NodeName = "#document";
			el.Initialize();
			return el;
		}

		public static IHtmlElement CreateIeElement(IHTMLElement el) {
			// A null native element maps to null, so lookups that find nothing return null rather
			// than a wrapper.
			if (el == null) return null;
			HtmlElement output;
			string name = el.tagName ?? String.Empty;
			// Tags are matched case-insensitively, e.g. "TD" yields HtmlTableCell. Unlisted tags
			// get HtmlGenericElement, and a null tagName leaves NodeName empty.
			switch (name.ToLowerInvariant()) {
				case "table":
					output = new HtmlTable();
					break;
				case "tr":
					output = new HtmlTableRow();
					break;
				case "td":
					output = new HtmlTableCell();
					break;
				case "th":
					output = new HtmlTableHeaderCell();
					break;
				case "input":
					output = new HtmlInput();
					break;
				case "select":
					output = new HtmlSelect();
					break;
				default:
					output = new HtmlGenericElement();
					break;
			}
			output.NativeObject = el;
			output.NodeName = name;
			output.Initialize();
			return output;
		}

		protected virtual void Initialize() { }

		protected object NativeObject { get; private set; }

		#region IDomNode Members

		public abstract IDomNode Parent {
			get;
		}

		public string NodeName { get; private set; }

		public abstract bool Equals(IDomNode node);
		#endregion
	}
}
