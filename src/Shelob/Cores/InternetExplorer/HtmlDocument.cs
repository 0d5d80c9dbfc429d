/*
 * Exposes an mshtml document through IHtmlDocument. Initialize casts the native object once, and
 * each query wraps its mshtml result through DomNode.CreateIeElement. Collections wrap each item
 * only when it is indexed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mshtml;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.InternetExplorer {
	internal class HtmlDocument : DomNode, IHtmlDocument {
		#region IDomNode Members
		protected override void Initialize() {
			base.Initialize();
			// Create only ever passes an HTMLDocument, so this cast holds for instances built by
			// that factory.
			Document = (HTMLDocument)NativeObject;
		}

		protected HTMLDocument Document { get; private set; }

		public string Url {
			get { return Document.url; }
			set { Document.url = value; }
		}

		public bool IsLoaded {
			// Only the "complete" ready state counts as loaded; "interactive" and earlier states
			// report false.
			get { return Document.readyState == "complete"; }
		}

		public IHtmlElement Container {
			// A top-level document has no container element, just as Parent below reports no
			// parent.
			get { return null; }
		}

		public IHtmlElement GetElementAt(int x, int y) {
			return CreateIeElement(Document.elementFromPoint(x, y));
		}

		public IHtmlElement GetElementById(string id)
		{
			return CreateIeElement(Document.getElementById(id));
		}

		public IHtmlElementCollection GetAllElements() {
			return new SearchResultCollection(Document.all);
		}

		public IHtmlElementCollection GetElementsByName(string name) {
			return new SearchResultCollection(Document.getElementsByName(name));
		}

		public IHtmlElementCollection GetElementsByTagName(string tagName) {
			return new SearchResultCollection(Document.getElementsByTagName(tagName));
		}

		public IHtmlElementCollection GetElementsByAttribute(List<HtmlAttribute> attributes) {
			// Returns null rather than an empty collection, so callers must check for null.
			return null;
		}

		public IHtmlElementCollection GetElementsByContent(string content) {
			return null;
		}

		public override IDomNode Parent {
			get { return null; }
		}

		public override bool Equals(IDomNode node) {
			HtmlDocument doc = node as HtmlDocument;
			if (doc == null) return false;
			// Compares the wrapped native documents, so two wrapper instances of the same document
			// are equal.
			return Document.Equals(doc.Document);
		}
		#endregion

		class SearchResultCollection : IHtmlElementCollection {
			public SearchResultCollection(IHTMLElementCollection coll) {
				this.mColl = coll;
			}

			public IHtmlElement this[int index] {
				// Every index access builds a new wrapper, and an item that is not an IHTMLElement
				// yields null.
				get { return CreateIeElement(mColl.item(index, Type.Missing) as IHTMLElement); }
			}

			public int Count {
				get { return this.mColl.length; }
			}

			public IEnumerator<IHtmlElement> GetEnumerator() {
				// Count is read once, so elements added during enumeration are not visited.
				int count = Count;
				for (int i = 0; i < count; i++)
					yield return this[i];
			}

			IEnumerator IEnumerable.GetEnumerator() {
				return GetEnumerator();
			}
			private IHTMLElementCollection mColl;
		}
	}
}
