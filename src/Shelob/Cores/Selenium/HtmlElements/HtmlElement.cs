/*
 * Wraps a SeleniumElement as a DOM node: attribute reads, property writes and mouse actions go to
 * the wrapper, and the element's kind comes from its tag name. The two static CreateElement
 * overloads form the factory. A raw SeleniumElement is first wrapped in a plain HtmlElement so its
 * tag can be read, then the lowercased tag picks a specialised subclass. Several of those subclass
 * constructors call CreateElement on their children, so subtrees are built when the element is
 * wrapped. Equality and hashing go to the underlying SeleniumElement, and the driver is always
 * reached through that element's own wrapper.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Utils;
using BelveNex.Resources.Plugins.Web;
using OpenQA.Selenium;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    /// <summary>
    /// Represents a generic element in HTML.
    /// </summary>
    public class HtmlElement : IHtmlElement
    {
        /// <summary>
        /// The only state an instance holds; every other member reads from or writes to it, and
        /// because it is readonly an instance never switches to another element.
        /// </summary>
        protected readonly SeleniumElement mSeleniumElement;
        /// <summary>
        /// The driver is not stored here; it is looked up through the element's wrapper on each
        /// access, so it is always the driver the element was found with.
        /// </summary>
        protected IWebDriver mWebDriver { get => mWebDriverWrapper.WebDriver; }
        protected SeleniumDriverWrapper mWebDriverWrapper { get => mSeleniumElement.WebDriverWrapper; }
        public SeleniumElement SeleniumElement { get => mSeleniumElement; }
        public SeleniumDriverWrapper SeleniumDriverWrapper { get => mWebDriverWrapper; }

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="element"></param>
        public HtmlElement(SeleniumElement element)
        {
            // No null check is made: a null element is stored, and later member access then throws
            // NullReferenceException.
            this.mSeleniumElement = element;
        }

        /// <summary>
        /// Return the parent of the element.
        /// </summary>
        public IDomNode Parent
        {
            // The XPath ".." selects the parent node. The result goes through CreateElement, so
            // each read builds a new, specialised wrapper that compares equal to earlier ones but
            // is a different object; for a div or list parent, its child wrappers are rebuilt too.
            get { return CreateElement(mSeleniumElement.FindElement(By.XPath(".."))); }
        }

        /// <summary>
        /// Create an IHtmlElement based on the tag type.
        /// Supported Elements:
        /// Table
        /// TextArea
        /// TableRow
        /// TableCell
        /// TableHeaderCell
        /// Input
        /// Select
        /// SelectOption
        /// OrderedList
        /// ListItem
        /// UnorderedList
        /// Navigation
        /// Division
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static IHtmlElement CreateElement(SeleniumElement element)
        {
            // A null input gives null; otherwise a temporary plain HtmlElement is made only so the
            // tag-based overload below can read its tag.
            if (element == null) return null;
            return CreateElement(new HtmlElement(element));
        }

        /// <summary>
        /// Create an IHtmlElement based on the tag type.
        /// Supported Elements:
        /// Table
        /// TextArea
        /// TableRow
        /// TableCell
        /// TableHeaderCell
        /// Input
        /// Select
        /// SelectOption
        /// OrderedList
        /// ListItem
        /// UnorderedList
        /// Navigation
        /// Division
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static IHtmlElement CreateElement(IHtmlElement element)
        {
            // Null gives null, and so does any IHtmlElement that is not an HtmlElement or
            // subclass, rather than throwing.
            if (element == null) return null;

            if (element is HtmlElement == false)
                return null;

            // An already specialised wrapper, such as a table row, is accepted here and wrapped
            // again; the row and cell collections rely on this in their indexers.
            var wrapper = element as HtmlElement;

            // A null tag becomes empty and falls to the default case. Lowercasing makes the match
            // ignore case: a tag of "TD" becomes "td" and yields an HtmlTableCell.
            switch ((wrapper.Tag ?? string.Empty).ToLowerInvariant())
            {
                case "table":
                    return new HtmlTable(wrapper);
                case "textarea":
                    return new HtmlTextArea(wrapper);
                case "tr":
                    return new HtmlTableRow(wrapper);
                case "td":
                    return new HtmlTableCell(wrapper);
                case "th":
                    return new HtmlTableHeaderCell(wrapper);
                case "input":
                    return new HtmlInput(wrapper);
                case "select":
                    return new HtmlSelect(wrapper);
                case "option":
                    return new HtmlSelectOption(wrapper);
                case "ol":
                    return new HtmlOrderedList(wrapper);
                case "li":
                    return new HtmlListItem(wrapper);
                case "ul":
                    return new HtmlUnorderedList(wrapper);
                case "nav":
                    return new HtmlNavigation(wrapper);
                case "div":
                    return new HtmlDivision(wrapper);
                default:
                    // Any other tag gets a generic wrapper, including tags that ElementType knows,
                    // such as "span", "body" or "a".
                    return new HtmlGenericElement(wrapper);
            }
        }

        /// <summary>
        /// Construct a list of HtmlFrame from a list of IHtmlElement.
        /// The IHtmlElement are expected to be of tag 'frame'
        /// </summary>
        /// <param name="frames"></param>
        /// <returns></returns>
        public static List<HtmlFrame> CreateFrameElementsBulk(List<HtmlElement> frames)
        {
            // Frames are ordered by their on-screen Location using PointComparer, so the numbers
            // given below follow that comparer's order of positions rather than the order of the
            // input list. A null list makes OrderBy throw ArgumentNullException.
            var sortedFrames = frames.OrderBy(frame => frame.SeleniumElement.Location, new PointComparer()).ToList();
            // Each path is the frame's FramePath, then "/", then its id, or its 1-based position
            // in the sorted list if the id is null or whitespace. With FramePath "/top", an
            // unnamed frame sorted second gives "/top/2" and a frame with id "menu" gives
            // "/top/menu". Frames with ids still use up an index, so the numbers can skip.
            return sortedFrames.Select((frame, index) => new HtmlFrame(frame.SeleniumElement, frame.SeleniumElement.FramePath + "/" + (
                string.IsNullOrWhiteSpace(frame.Id)
                ?
                (index + 1).ToString()
                :
                frame.Id))).ToList();
        }

        /// <summary>
        /// This reads the element's "name" attribute, not its tag; use Tag for the element type.
        /// </summary>
        public string NodeName
        {
            get
            {
                return mSeleniumElement.GetAttribute("name");
            }
        }

        /// <summary>
        /// Only HtmlElement instances, of any subclass, can match, and they match when both wrap an
        /// equal SeleniumElement, so a div wrapper and a generic wrapper of the same element are
        /// equal.
        /// </summary>
        public bool Equals(IDomNode node)
        {
            var wrapped = node as HtmlElement;
            if (wrapped == null) return false;
            return wrapped.mSeleniumElement.Equals(mSeleniumElement);
        }

        /// <summary>
        /// This follows the same rule as the IDomNode overload, so both Equals methods agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            var wrapped = obj as HtmlElement;
            if (wrapped == null) return false;
            return wrapped.SeleniumElement.Equals(mSeleniumElement);
        }

        /// <summary>
        /// The hash comes from the wrapped element, which keeps it consistent with both Equals
        /// overloads for use as a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            return mSeleniumElement.GetHashCode();
        }

        /// <summary>
        /// Gets the Id of this element as set in the DOM
        /// </summary>
        public string Id
        {
            get
            {
                return mSeleniumElement.GetAttribute("id");
            }
        }

        /// <summary>
        /// Gets the type of this DOM element from the tag.
        /// </summary>
        public string Tag
        {
            get
            {
                // Returned as given by the wrapper; CreateElement and ElementType lowercase it
                // themselves before matching.
                return mSeleniumElement.TagName;
            }
        }

        /// <summary>
        /// Check if an attribute of the given name exists or not.
        /// </summary>
        /// <param name="attrName"></param>
        /// <returns></returns>
        public bool HasAttribute(string attrName)
        {
            // Presence is judged only by a null result, so an attribute that exists with an empty
            // value still counts as present.
            return mSeleniumElement.GetAttribute(attrName) != null;
        }

        /// <summary>
        /// Gets the specified attribute's value
        /// </summary>
        public string GetAttribute(string attrName)
        {
            try
            {
                // Any exception thrown during the lookup is caught and becomes an empty string, so
                // callers cannot tell a failed lookup from an empty value.
                return Convert.ToString(mSeleniumElement.GetAttribute(attrName));
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets the attribute value.
        /// </summary>
        /// <param name="attrName">Attribute Name</param>
        /// <param name="value">Attribute Value</param>
        public void SetAttribute(string attrName, string value)
        {
            mSeleniumElement.SetAttribute(attrName, value);
        }

        /// <summary>
        /// Performs a left mouse click on this element.
        /// </summary>
        public void Click()
        {
            // The mouse actions below each pass straight to the wrapper; ClickAndHold leaves the
            // button down until Release is called.
            mSeleniumElement.Click();
        }

        /// <summary>
        /// Performs a double left mouse click on this element.
        /// </summary>
        public void DoubleClick()
        {
            mSeleniumElement.DoubleClick();
        }

        /// <summary>
        /// Performs a click and hold mouse down action on this element.
        /// </summary>
        public void ClickAndHold()
        {
            mSeleniumElement.ClickAndHold();
        }

        /// <summary>
        /// Performs a release of a click and hold mouse down action on this element.
        /// </summary>
        public void Release()
        {
            mSeleniumElement.Release();
        }

        /// <summary>
        /// Performs a right mouse button click on this element.
        /// </summary>
        public void ContextClick()
        {
            mSeleniumElement.ContextClick();
        }

        /// <summary>
        /// Gets or sets the inner text.
        /// </summary>
        public virtual string Text
        {
            get
            {
                // In the base class, Text is simply TextContent. Input and select wrappers
                // override it to use their value property instead.
                return TextContent;
            }
            set
            {
                TextContent = value;
            }
        }

        public virtual bool Displayed
        {
            get
            {
                // This reads visibility straight from the underlying Selenium element, not through
                // the wrapper's attribute or property calls.
                return SeleniumElement.Element.Displayed;
            }
        }

        /// <summary>
        /// ToString() implementation
        /// </summary>
        public override string ToString()
        {
            // The mapping is from ElementType, not from the raw tag. Several kinds share one
            // resource string, and block-level and inline kinds format the tag into a shared
            // template.
            var type = ElementType;
            switch (type)
            {
                case HtmlElementType.Body:
                    return R.HtmlBody;
                case HtmlElementType.Division:
                case HtmlElementType.Address:
                case HtmlElementType.Acronym:
                case HtmlElementType.BlockQuote:
                case HtmlElementType.Paragraph:
                case HtmlElementType.CenterText:
                case HtmlElementType.Citation:
                case HtmlElementType.Definition:
                case HtmlElementType.PreformattedText:
                case HtmlElementType.Quote:
                case HtmlElementType.CodeBlock:
                    // These block-level kinds all use one text template, with the tag filling the
                    // placeholder; a "p" element fills it with "p".
                    return string.Format(R.HtmlText_f, Tag);
                case HtmlElementType.Select:
                    return R.HtmlSelect;
                case HtmlElementType.Form:
                    return R.HtmlForm;
                case HtmlElementType.Frame:
                    return R.HtmlFrame;
                case HtmlElementType.Label:
                    return R.HtmlLabel;
                case HtmlElementType.Legend:
                    return R.HtmlLegend;
                case HtmlElementType.ListItem:
                    return R.HtmlLi;
                case HtmlElementType.ImageMap:
                    return R.HtmlMap;
                case HtmlElementType.OrderedList:
                case HtmlElementType.UnorderedList:
                    // Ordered and unordered lists share the same unordered-list string.
                    return R.HtmlUl;
                case HtmlElementType.SelectorOption:
                    return R.HtmlOption;
                case HtmlElementType.Applet:
                case HtmlElementType.Object:
                    return R.HtmlEmbed;
                case HtmlElementType.Heading1:
                case HtmlElementType.Heading2:
                case HtmlElementType.Heading3:
                case HtmlElementType.Heading4:
                case HtmlElementType.Heading5:
                case HtmlElementType.Heading6:
                    // The heading number is its offset from Heading1 plus one: "h3" gives Heading3
                    // - Heading1 + 1 = 3. This gives 1 to 6 only while Heading1 to Heading6 stay
                    // consecutive and in order in HtmlElementType.
                    return string.Format(R.HtmlHX, type - HtmlElementType.Heading1 + 1);
                case HtmlElementType.HorizontalRule:
                    return R.HtmlHr;
                case HtmlElementType.IFrame:
                    return R.HtmlIFrame;
                case HtmlElementType.Image:
                    return R.HtmlImg;
                case HtmlElementType.TableCell:
                    return R.HtmlTd;
                case HtmlElementType.TableRow:
                    return R.HtmlTr;
                case HtmlElementType.TableHeading:
                    return R.HtmlTh;
                case HtmlElementType.TextArea:
                    return R.HtmlTextArea;
                case HtmlElementType.TableFooter:
                    return R.HtmlTFoot;
                case HtmlElementType.TableHeader:
                    return R.HtmlTHead;
                case HtmlElementType.BigText:
                case HtmlElementType.StrongText:
                case HtmlElementType.Span:
                case HtmlElementType.BoldText:
                case HtmlElementType.ItalicsText:
                case HtmlElementType.UnderlinedText:
                case HtmlElementType.InsertedText:
                case HtmlElementType.DeletedText:
                case HtmlElementType.StrikethroughText:
                case HtmlElementType.SubscriptText:
                case HtmlElementType.SuperscriptText:
                case HtmlElementType.EmphasisText:
                case HtmlElementType.SmallText:
                case HtmlElementType.Font:
                    // Inline text kinds use the span template with their own tag; a "b" element
                    // fills it with "b".
                    return string.Format(R.HtmlSpan_f, Tag);

                case HtmlElementType.Fieldset:
                    return R.HtmlFieldSet;
                case HtmlElementType.Break:
                    return R.HtmlBr;
                case HtmlElementType.Caption:
                    return R.HtmlCaption;
                case HtmlElementType.Anchor:
                    return R.HtmlA;
                case HtmlElementType.Table:
                    return R.HtmlTable;
                case HtmlElementType.Button:
                    return R.HtmlInputButton;
                default:
                    // This covers Unknown and any kind with no case above, such as Input and
                    // Navigation, which ElementType recognises but this switch does not list.
                    return string.Format(R.HtmlMisc_f, Tag);
            }
        }

        /// <summary>
        /// Select all text 
        ///     <seealso cref="IHtmlElement.Text"/> 
        /// </summary>
        /// <param name="keys"></param>
        public virtual void SendKeys(string keys)
        {
            // Ctrl plus "a" (Key.A's name, lowercased) is sent first to select the field's
            // existing content, so the keys that follow replace it instead of being appended.
            SeleniumElement.Element.SendKeys(OpenQA.Selenium.Keys.Control + System.Windows.Input.Key.A.ToString().ToLowerInvariant());
            SeleniumElement.Element.SendKeys(keys);
        }

        /// <summary>
        /// Gets the known element type from the tag.
        /// </summary>
        public HtmlElementType ElementType
        {
            get
            {
                // A null tag takes the default case; lowercasing makes the match ignore case, so
                // "H1" gives Heading1, and unlisted tags give Unknown.
                switch (Tag?.ToLowerInvariant())
                {
                    case "body":
                        return HtmlElementType.Body;
                    case "div":
                        return HtmlElementType.Division;
                    case "address":
                        return HtmlElementType.Address;
                    case "acronym":
                        return HtmlElementType.Acronym;
                    case "blockquote":
                        return HtmlElementType.BlockQuote;
                    case "p":
                        return HtmlElementType.Paragraph;
                    case "center":
                        return HtmlElementType.CenterText;
                    case "cite":
                        return HtmlElementType.Citation;
                    case "dfn":
                        return HtmlElementType.Definition;
                    case "pre":
                        return HtmlElementType.PreformattedText;
                    case "q":
                        return HtmlElementType.Quote;
                    case "code":
                        return HtmlElementType.CodeBlock;
                    case "select":
                        return HtmlElementType.Select;
                    case "form":
                        return HtmlElementType.Form;
                    case "frame":
                        return HtmlElementType.Frame;
                    case "label":
                        return HtmlElementType.Label;
                    case "legend":
                        return HtmlElementType.Legend;
                    case "li":
                        return HtmlElementType.ListItem;
                    case "map":
                        return HtmlElementType.ImageMap;
                    case "ol":
                        return HtmlElementType.OrderedList;
                    case "ul":
                        return HtmlElementType.UnorderedList;
                    case "option":
                        return HtmlElementType.SelectorOption;
                    case "applet":
                        return HtmlElementType.Applet;
                    case "object":
                        return HtmlElementType.Object;
                    case "h1":
                        return HtmlElementType.Heading1;
                    case "h2":
                        return HtmlElementType.Heading2;
                    case "h3":
                        return HtmlElementType.Heading3;
                    case "h4":
                        return HtmlElementType.Heading4;
                    case "h5":
                        return HtmlElementType.Heading5;
                    case "h6":
                        return HtmlElementType.Heading6;
                    case "hr":
                        return HtmlElementType.HorizontalRule;
                    case "iframe":
                        return HtmlElementType.IFrame;
                    case "img":
                        return HtmlElementType.Image;
                    case "td":
                        return HtmlElementType.TableCell;
                    case "tr":
                        return HtmlElementType.TableRow;
                    case "th":
                        return HtmlElementType.TableHeading;
                    case "textarea":
                        return HtmlElementType.TextArea;
                    case "tfoot":
                        return HtmlElementType.TableFooter;
                    case "thead":
                        return HtmlElementType.TableHeader;
                    case "big":
                        return HtmlElementType.BigText;
                    case "strong":
                        return HtmlElementType.StrongText;
                    case "span":
                        return HtmlElementType.Span;
                    case "b":
                        return HtmlElementType.BoldText;
                    case "i":
                        return HtmlElementType.ItalicsText;
                    case "u":
                        return HtmlElementType.UnderlinedText;
                    case "ins":
                        return HtmlElementType.InsertedText;
                    case "del":
                        return HtmlElementType.DeletedText;
                    case "strike":
                        return HtmlElementType.StrikethroughText;
                    case "sub":
                        return HtmlElementType.SubscriptText;
                    case "sup":
                        return HtmlElementType.SuperscriptText;
                    case "em":
                        return HtmlElementType.EmphasisText;
                    case "small":
                        return HtmlElementType.SmallText;
                    case "font":
                        return HtmlElementType.Font;
                    case "fieldset":
                        return HtmlElementType.Fieldset;
                    case "br":
                        return HtmlElementType.Break;
                    case "button":
                        return HtmlElementType.Button;
                    case "caption":
                        return HtmlElementType.Caption;
                    case "a":
                        return HtmlElementType.Anchor;
                    case "table":
                        return HtmlElementType.Table;
                    case "input":
                        return HtmlElementType.Input;
                    case "nav":
                        return HtmlElementType.Navigation;
                    default:
                        return HtmlElementType.Unknown;
                }
            }
        }

        /// <summary>
        /// Gets or sets the TextContent of this element, as set in the DOM
        /// NOTE: this might not be what appears in the GUI (since it may have been styled differently
        /// </summary>
        public string TextContent
        {
            get
            {
                // This reads the DOM textContent, which joins the text of all descendants, hidden
                // ones included, so it can differ from the visible text.
                return mSeleniumElement.GetAttribute("textContent");
            }
            set
            {
                // Writing goes through the wrapper's own setter rather than SetAttribute; in the
                // DOM, setting textContent replaces all of the element's children with one text
                // node.
                mSeleniumElement.SetTextContent(value);
            }
        }

        /// <summary>
        /// Gets or sets the InnerHtml of this element, as set in the DOM
        /// NOTE: this might not be what appears in the GUI (since it may have been styled differently
        /// </summary>
        public string InnerHTML
        {
            get
            {
                // This reads the markup of the element's children as serialised by the browser,
                // not the page's original source.
                return mSeleniumElement.GetAttribute("innerHTML");
            }
            set
            {
                // Writing innerHTML replaces the element's DOM children, so child wrappers built
                // earlier may no longer match the page.
                mSeleniumElement.SetInnerHtml(value);
            }
        }

        /// <summary>
        /// Check <see cref="IDomNode.ChildElements"/> for documentation
        /// </summary>
        public List<IHtmlElement> ChildElements { get; set; }

        public Offset GetPhysicalOffset()
        {
            // X and Y come from two separate Location reads, so if the element moves between them
            // the offset can mix two positions.
            return new Offset { X = mSeleniumElement.Location.X, Y = mSeleniumElement.Location.Y };
        }

        /// <summary>
        /// Enable highlighting of this element
        /// </summary>
        public void ToggleHighlight(bool enabled)
        {
            // Enabling sets a 2px blue inline outline. Disabling writes an empty outline, which
            // clears the inline outline and does not restore any earlier value.
            mSeleniumElement.SetProperty("style.outline", enabled ? "2px solid blue" : "");
        }
    }
}
