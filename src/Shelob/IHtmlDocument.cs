/*
 * Describes an HTML page as a DOM node with its URL, load state and container element, plus
 * lookups that return one element by position or id, or a collection by name, tag, attributes or
 * content.
 */
using System.Collections.Generic;


namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlDocument : IDomNode
    {
        string Url { get; set; }
        bool IsLoaded { get; }
        IHtmlElement Container { get; }

        IHtmlElement GetElementAt(int x, int y);
        IHtmlElement GetElementById(string id);
        IHtmlElementCollection GetAllElements();
        IHtmlElementCollection GetElementsByName(string name);
        IHtmlElementCollection GetElementsByTagName(string tagName);
        IHtmlElementCollection GetElementsByAttribute(List<HtmlAttribute> attributes);
        IHtmlElementCollection GetElementsByContent(string content);
    }
}
