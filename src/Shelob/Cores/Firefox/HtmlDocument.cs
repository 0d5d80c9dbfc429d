/*
 * Wraps a Firefox document node reached through the plugin connector. Every member builds a
 * JavaScript expression around the registry reference JsId and sends it through the inherited
 * query helpers. Single-element lookups assign their result to the script variable sel and test it
 * for null in one query. Only then do they register sel through DomNode.Create, so the second
 * query depends on the first having left sel set. Collection lookups register the result list
 * itself and wrap it in SearchResultCollection, which builds element wrappers by index on demand.
 */
using System.Collections.Generic;
using System;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	internal class HtmlDocument : DomNode, IHtmlDocument
	{
		public bool IsLoaded
		{
			get { return GetBoolean(String.Concat("_amLd(", JsId, ")")); }
		}

		public IHtmlElement Container
		{
			get
			{
				// A null result returns null without registering anything. Otherwise sel still
				// holds the found node. The as cast also yields null if Create built a non-element
				// wrapper, such as an HtmlDocument for a "#document" node.
				if (IsNull("sel=_amGf(" + mId + ")"))
					return null;
				else
					return DomNode.Create("sel", mCh) as IHtmlElement;
			}
		}

		public string Url
		{
			get { return Get("location.href"); }
			set { SetProperty("location.href", value); }
		}

		public IHtmlElement GetElementAt(int x, int y)
		{
			if (IsNull("sel=_amEpc(" + mId + "," + x + "," + y + ")"))
				return null;
			else
				return DomNode.Create("sel", mCh) as IHtmlElement;
		}

		public IHtmlElement GetElementById(string id)
		{
			// The id is passed as a quoted, escaped string literal, so characters in it cannot end
			// the getElementById argument.
			if (IsNull("sel=" + JsId + ".getElementById(" + id.QuoteAndEscape() + ")"))
				return null;
			else
				return DomNode.Create("sel", mCh) as IHtmlElement;
		}

		/// <summary>
		/// Returns all the elements contained in this document.
		/// </summary>
		/// <remarks>
		/// This can be extremely time-consuming and resource intensive for
		/// large documents.
		/// </remarks>
		public IHtmlElementCollection GetAllElements()
		{
			// The "*" tag name matches every element, so the whole document is registered as one
			// collection.
			return this.GetElementsByTagName("*");
		}

		public IHtmlElementCollection GetElementsByName(string name)
		{
			return SearchResultCollection.Create(JsId + ".getElementsByName(" + name.QuoteAndEscape() + ")", mCh);
		}

		public IHtmlElementCollection GetElementsByTagName(string tagName)
		{
			return SearchResultCollection.Create(JsId + ".getElementsByTagName(" + tagName.QuoteAndEscape() + ")", mCh);
		}

		public IHtmlElementCollection GetElementsByAttribute(List<HtmlAttribute> attributes)
		{
			throw new NotImplementedException();
		}

		public IHtmlElementCollection GetElementsByContent(string content)
		{
			throw new NotImplementedException();
		}

		private class SearchResultCollection : JSObject, IHtmlElementCollection
		{
			/// <summary>
			/// Returns null instead of a collection when the registration response does not parse
			/// as an integer.
			/// </summary>
			public static SearchResultCollection Create(string stringRep, IMozPluginConnector ch)
			{
				int? id = RegisterObject(stringRep, ch);
				return (id != null) ? new SearchResultCollection((int)id, ch) : null;
			}

			private SearchResultCollection(int id, IMozPluginConnector ch)
			{
				mId = id;
				mCh = ch;
			}

			public IHtmlElement this[int index]
			{
				// Each read registers a fresh reference such as JsId + "[3]" and builds a new
				// wrapper, so two reads of one index give distinct objects that still compare
				// equal by registry id only if the ids match.
				get { return DomNode.Create(JsId + "[" + index + "]", mCh) as IHtmlElement; }
			}

			public int Count
			{
				// Re-queries length on every read and falls back to 0 when the response is not an
				// integer.
				get { return GetIntProperty("length", 0); }
			}

			public IEnumerator<IHtmlElement> GetEnumerator()
			{
				// The length is read once before looping, so the loop bound does not follow
				// changes made to the document during enumeration.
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
