/*
 * Holds a snapshot of an element's identity. It is built either from a dictionary reported by the
 * browser, which carries a match number, a total match count and optional JSON attributes, or from
 * a live IHtmlElement, from which a fixed set of attributes is read. GetAttribute reads only this
 * stored snapshot, never the live element.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BelveNex.Plugins.Dissection.Shelob {
	public class LocatedElement {
		private Dictionary<string, object> _attributes;

		/// <summary>
		/// Creates the element from the information reported by the browser.
		/// </summary>
		/// <param name="elementInfo">The element information.</param>
		public LocatedElement(Dictionary<string, object> elementInfo) {
			// Every key from id to matches must be present or the indexer throws. Null values give
			// null strings, but matchNo and matches must be non-null integer text for int.Parse.
			Id = elementInfo["id"]?.ToString();
			Name = elementInfo["name"]?.ToString();
			Tag = elementInfo["tag"]?.ToString().ToLower();
			TextContent = elementInfo["textContent"]?.ToString();
			Path = elementInfo["path"]?.ToString();
			MathcNo = int.Parse(elementInfo["matchNo"].ToString());
			Matches = int.Parse(elementInfo["matches"].ToString());
			if (elementInfo.ContainsKey("attributes")) {
				// The attributes entry is optional, and its string form must be a JSON object.
				_attributes = JsonConvert.DeserializeObject<Dictionary<string, object>>(elementInfo["attributes"].ToString());
			}
		}

		public LocatedElement(IHtmlElement nativeElement)
			: this(nativeElement, null) {
		}

		public LocatedElement(IHtmlElement nativeElement, string path) {
			Element = nativeElement;
			Path = path;
			Id = Element.Id;
			Name = Element.GetAttribute("name");
			Tag = Element.Tag?.ToLower();
			TextContent = Element.TextContent;
			_attributes = new Dictionary<string, object>();
			// Only non-blank values are kept, so class="" is skipped. This constructor leaves
			// MathcNo and Matches at 0.
			foreach (var attributeName in HtmlAttribute.SeleniumCommonAttributes) {
				var attributeValue = Element.GetAttribute(attributeName);
				if (string.IsNullOrWhiteSpace(attributeValue)) continue;
				_attributes.Add(attributeName, attributeValue);
			}
			// name is always stored, even when null, so GetAttribute("name") agrees with Name.
			_attributes.Add("name", Name);
		}

		public IHtmlElement Element { get; private set; }

		public string Id { get; private set; }

		public string Name { get; private set; }

		public string Tag { get; private set; }

		public string TextContent { get; private set; }

		public string Path { get; private set; }

		public int MathcNo { get; private set; }

		public int Matches { get; private set; }

		/// <summary>
		/// Gets the value of a stored attribute.
		/// </summary>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <returns>The attribute value, or null when it is not stored.</returns>
		public string GetAttribute(string attributeName) {
			if (_attributes != null && _attributes.ContainsKey(attributeName))
				return (string)_attributes[attributeName];
			return null;
		}
	}
}
