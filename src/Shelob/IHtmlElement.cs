/*
 * Describes one HTML element as a DOM node, combining attribute access, mouse actions, text and
 * markup properties, child elements, a screen offset, highlighting and key input.
 */
using System.Collections.Generic;

using OpenQA.Selenium;

namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlElement : IDomNode
    {
        string Id { get; }
        string Tag { get; }
        bool Displayed { get; }
        bool HasAttribute(string attrName);
        string GetAttribute(string attrName);
        void SetAttribute(string attrName, string value);

        void Click();
        void DoubleClick();
        void ClickAndHold();

        void Release();
        void ContextClick();

        string Text { get; set; }
        HtmlElementType ElementType { get; }
        string TextContent { get; set; }
        string InnerHTML { get; set; }

        List<IHtmlElement> ChildElements { get; set; }

        Offset GetPhysicalOffset();
        void ToggleHighlight(bool enabled);

        /// <summary>
        /// Any implementing class already meets this member through the ToString that every object
        /// has.
        /// </summary>
        string ToString();
        void SendKeys(string keys);
    }
}
