/*
 * Wraps an Internet Explorer MSHTML element so the rest of the program can read and write its
 * attributes, text and markup, fire mouse events on it, and describe it in natural language.
 * Initialize must run before any other member, since it fills Tag and Element from the node's name
 * and native object. Element types come from the lower-cased tag, and ToString turns that type
 * into a localized description. The input, select and table wrappers derive from this class, call
 * its Initialize first and override Text.
 */
using System.Collections.Generic;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.InternetExplorer
{
	internal abstract class HtmlElement:
		DomNode,
		IHtmlElement
	{
		/// <summary>
		/// Translates a caller's attribute name into the name the native element uses; only "class"
		/// is translated. The default comparer is case-sensitive, so "Class" passes through
		/// unchanged.
		/// </summary>
		private static readonly Dictionary<string, string> AttributeMap = new Dictionary<string, string>()
	{
		{ "class", "className" },
	};

		/// <summary>
		/// The native element that every member of this class reads and writes; Initialize fills it
		/// by casting NativeObject.
		/// </summary>
		protected mshtml.IHTMLElement Element
		{
			get;
			private set;
		}
		/// <summary>
		/// Subclasses that override this call it first, because their own setup reads Element.
		/// </summary>
		protected override void Initialize()
		{
			Tag = NodeName;
			Element = (mshtml.IHTMLElement)NativeObject;
		}

		#region IDomElement Members
		/// <summary>
		/// Gets the HTML ID attribute value for the current instance.
		/// </summary>
		public string Id
		{
			// GetAttribute turns any failure into an empty string, so an element without an id
			// gives "" here rather than null or an exception.
			get { return GetAttribute("id"); }
		}
		public string Tag
		{
			get;
			private set;
		}
		/// <summary>
		/// Names missing from AttributeMap are returned as given, so "id" stays "id" and "class"
		/// becomes "className".
		/// </summary>
		private static string GetMappedAttribute(string name)
		{
			if (!AttributeMap.ContainsKey(name))
				return name;
			else
				return AttributeMap[name];
		}
		/// <summary>
		/// Any exception from the native call counts as "not present", so this returns true only
		/// when the lookup succeeds and gives a non-null value.
		/// </summary>
		public virtual bool HasAttribute(string attrName)
		{
			try
			{
				return Element.getAttribute(GetMappedAttribute(attrName), 0) != null;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// When the attribute is absent, the native result is null and ToString throws; the catch
		/// turns that, and any COM failure, into an empty string. Callers therefore cannot tell an
		/// empty attribute from a missing one.
		/// </summary>
		public virtual string GetAttribute(string attrName)
		{
			try
			{
				return ((object)Element.getAttribute(GetMappedAttribute(attrName), 0)).ToString();
			}
			catch
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Unlike the getters, nothing here is caught, so native errors reach the caller.
		/// </summary>
		public virtual void SetAttribute(string attrName, string value)
		{
			Element.setAttribute(GetMappedAttribute(attrName), value, 1);
		}

		/// <summary>
		/// Uses the element's native click, which runs the element's default action as well as its
		/// handlers.
		/// </summary>
		public void Click()
		{
			Element.click();
		}

		/// <summary>
		/// Only the single named event is fired; no preceding mousedown, mouseup or click events
		/// are sent.
		/// </summary>
		public void DoubleClick()
		{
			((mshtml.IHTMLElement3)Element).FireEvent("ondblclick");
		}

		public void ClickAndHold()
		{
			((mshtml.IHTMLElement3)Element).FireEvent("onmousedown");
		}

		public void Release()
		{
			((mshtml.IHTMLElement3)Element).FireEvent("onmouseup");
		}

		public void ContextClick()
		{
			((mshtml.IHTMLElement3)Element).FireEvent("oncontextmenu");
		}
		#endregion

		#region IHtmlElement Members
		/// <summary>
		/// Gets the text content of the current element.
		/// </summary>
		/// <remarks>
		/// Spaces within the text are preserved as specified by the original HTML.
		/// </remarks>
		public string TextContent
		{
			get { return Element.innerText; }
			set { Element.innerText = value; }
		}

		/// <summary>
		/// Subclasses replace this: inputs map it to their value and selects to the selected
		/// option's text.
		/// </summary>
		public virtual string Text
		{
			get { return TextContent; }
			set { TextContent = value; }
		}

		public virtual bool Displayed
		{
			get { throw new System.NotSupportedException(); }
		}

		public virtual bool Checked
		{
			get { throw new System.NotSupportedException(); }
			set { throw new System.NotSupportedException(); }
		}

		/// <summary>
		/// Reading and writing go straight to the native innerHTML, so setting it replaces all
		/// children of the element.
		/// </summary>
		public string InnerHTML
		{
			get { return Element.innerHTML; }
			set { Element.innerHTML = value; }
		}

		/// <summary>
		/// Gets the offset from the upper left corner of the screen for the current element.
		/// </summary>
		/// <returns>An <see cref="Offset"/> that represents the number of pixels, horizontally and vertically,
		/// from the uppper left of the screen.</returns>
		public Offset GetPhysicalOffset()
		{
			// Adds each element's offsets to those of its offset parent, up to the top of the
			// chain. For example, offsetLeft 10 inside a parent with offsetLeft 50 whose own
			// offsetParent is null gives X = 60.
			var offset = new Offset { X = 0, Y = 0 };

			var el = this.Element;
			while (el != null)
			{
				offset.X += el.offsetLeft;
				offset.Y += el.offsetTop;

				// The loop ends when offsetParent is null, which happens after the topmost
				// positioned ancestor.
				el = el.offsetParent;
			}

			return offset;
		}

		/// <summary>
		/// Toggles the highlight border of the current element.
		/// </summary>
		/// <param name="enabled"><b>true</b> to show the highlight border; <b>false</b> to hide the highlight border</param>
		public void ToggleHighlight(bool enabled)
		{
			// The outline is set inline. A CSS outline takes no layout space, so showing it does
			// not move the element or change GetPhysicalOffset. An empty string clears the inline
			// value.
			if (enabled)
				Element.style.setAttribute("outline", "2px solid blue", 1);
			else
				Element.style.setAttribute("outline", string.Empty, 1);
		}
		#endregion

		#region IElementProperties members
		/// <summary>
		/// Gets the element type associated with the current instance.
		/// </summary>
		public HtmlElementType ElementType
		{
			get
			{
				// Tags are compared in lower case, so "DIV" and "div" map alike. Any tag not
				// listed, including empty, gives Unknown.
				switch (Tag.ToLowerInvariant())
				{
					case "body": return HtmlElementType.Body;
					case "div": return HtmlElementType.Division;
					case "address": return HtmlElementType.Address;
					case "acronym": return HtmlElementType.Acronym;
					case "blockquote": return HtmlElementType.BlockQuote;
					case "p": return HtmlElementType.Paragraph;
					case "center": return HtmlElementType.CenterText;
					case "cite": return HtmlElementType.Citation;
					case "dfn": return HtmlElementType.Definition;
					case "pre": return HtmlElementType.PreformattedText;
					case "q": return HtmlElementType.Quote;
					case "code": return HtmlElementType.CodeBlock;
					case "select": return HtmlElementType.Select;
					case "form": return HtmlElementType.Form;
					case "frame": return HtmlElementType.Frame;
					case "label": return HtmlElementType.Label;
					case "legend": return HtmlElementType.Legend;
					case "li": return HtmlElementType.ListItem;
					case "map": return HtmlElementType.ImageMap;
					case "ol": return HtmlElementType.OrderedList;
					case "ul": return HtmlElementType.UnorderedList;
					case "option": return HtmlElementType.SelectorOption;
					case "applet": return HtmlElementType.Applet;
					case "object": return HtmlElementType.Object;
					case "h1": return HtmlElementType.Heading1;
					case "h2": return HtmlElementType.Heading2;
					case "h3": return HtmlElementType.Heading3;
					case "h4": return HtmlElementType.Heading4;
					case "h5": return HtmlElementType.Heading5;
					case "h6": return HtmlElementType.Heading6;
					case "hr": return HtmlElementType.HorizontalRule;
					case "iframe": return HtmlElementType.IFrame;
					case "img": return HtmlElementType.Image;
					case "td": return HtmlElementType.TableCell;
					case "tr": return HtmlElementType.TableRow;
					case "th": return HtmlElementType.TableHeading;
					case "textarea": return HtmlElementType.TextArea;
					case "tfoot": return HtmlElementType.TableFooter;
					case "thead": return HtmlElementType.TableHeader;
					case "big": return HtmlElementType.BigText;
					case "strong": return HtmlElementType.StrongText;
					case "span": return HtmlElementType.Span;
					case "b": return HtmlElementType.BoldText;
					case "i": return HtmlElementType.ItalicsText;
					case "u": return HtmlElementType.UnderlinedText;
					case "ins": return HtmlElementType.InsertedText;
					case "del": return HtmlElementType.DeletedText;
					case "strike": return HtmlElementType.StrikethroughText;
					case "sub": return HtmlElementType.SubscriptText;
					case "sup": return HtmlElementType.SuperscriptText;
					case "em": return HtmlElementType.EmphasisText;
					case "small": return HtmlElementType.SmallText;
					case "font": return HtmlElementType.Font;
					case "fieldset": return HtmlElementType.Fieldset;
					case "br": return HtmlElementType.Break;
					case "button": return HtmlElementType.Button;
					case "caption": return HtmlElementType.Caption;
					case "a": return HtmlElementType.Anchor;
					case "table": return HtmlElementType.Table;
					case "input": return HtmlElementType.Input;
					default: return HtmlElementType.Unknown;
				}
			}
		}

		#endregion

		/// <summary>
		/// <para>Returns a string containing a natural-language description of an HTML element.</para>
		/// <para>Less-specific HTML doesn't have a translated name (Like span and div).
		/// These have a generic format and the TagName will be used in such
		/// statements</para>
		/// </summary>
		/// <returns>A string containing the description of an HTML element.</returns>
		public override string ToString()
		{
			// Uses the type from ElementType, so two elements with the same tag always get the
			// same description. Groups of related tags share one resource string.
			var et = ElementType;
			switch (et)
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
					// Generic text blocks put the raw tag into the format string, so a paragraph
					// reads with its tag name as stored in Tag.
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
					// Ordered and unordered lists share the same description.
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
					// Relies on Heading1 to Heading6 having consecutive enum values: Heading3
					// gives 3 - 1 + 1 = 3, which fills the format's number.
					return string.Format(R.HtmlHX, (int)et - (int)HtmlElementType.Heading1 + 1);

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
					// The button tag gets the same description as an input of type button in
					// HtmlInput.
					return R.HtmlInputButton;

				default:
					// Unknown and any other unlisted types fall here and show their tag name.
					return string.Format(R.HtmlMisc_f, Tag);
			}
		}

		public void SendKeys(string keys)
		{
			throw new System.NotSupportedException();
		}

		public override IDomNode Parent
		{
			get
			{
				// The document's root element has no parent element, so null is returned there
				// instead of a wrapper. Each call creates a new wrapper.
				var parent = Element.parentElement;
				return parent == null ? null : (IDomNode)DomNode.CreateIeElement(parent);
			}
		}

		/// <summary>
		/// Not implemented
		/// </summary>
		public List<IHtmlElement> ChildElements
		{
			get { throw new System.NotSupportedException(); }
			set { throw new System.NotSupportedException(); }
		}

		public override bool Equals(IDomNode node)
		{
			// Any argument that is not an HtmlElement, including null, is never equal.
			var htmlElement = node as HtmlElement;
			if (htmlElement is null)
				return false;

			// Two wrappers are treated as the same element when tag name and sourceIndex (the
			// element's position in document order) match, so separately created wrappers of one
			// native element compare equal. Any COM failure gives false.
			try { return Element.tagName == htmlElement.Element.tagName && Element.sourceIndex == htmlElement.Element.sourceIndex; }
			catch { return false; }
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as HtmlElement);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
