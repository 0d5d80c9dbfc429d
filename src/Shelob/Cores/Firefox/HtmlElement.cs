/*
 * Base wrapper for Firefox HTML elements. Attribute, text and property members each send a query
 * built on JsId through the JSObject helpers. Actions such as clicking, highlighting and reading
 * the on-screen position call script functions with that reference. ElementType classifies the
 * lower-cased tag. ToString turns that classification into a resource string, so subclasses that
 * override ElementType or ToString change both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using R = BelveNex.Resources.Plugins.Web.R;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	abstract class HtmlElement : DomNode, IHtmlElement
	{
		/// <summary>
		/// DomNode.Create calls Initialize after setting NodeName, connector and id, so Tag is
		/// filled before any caller receives the wrapper. Subclasses that override Initialize call
		/// this base first.
		/// </summary>
		protected override void Initialize()
		{
			Tag = NodeName;
		}

		/// <summary>
		/// Gets the id of the element.
		/// </summary>
		public string Id
		{
			get { return this.GetAttribute("id"); }
		}

		/// <summary>
		/// Gets the type of the element.
		/// </summary>
		public string Tag
		{
			get;
			private set;
		}

		/// <summary>
		/// Returns true if the element has an attribute by the given name.
		/// </summary>
		/// <param name="attrName">The name of the attribute to check.</param>
		public bool HasAttribute(string attrName)
		{
			bool retVal;
			// Get prefixes JsId and a dot, so this evaluates hasAttribute on the node itself.
			// bool.TryParse accepts "true" or "false" in any case, and any other response, such as
			// an error text, counts as false.
			string resp = this.Get("hasAttribute(" + attrName.QuoteAndEscape() + ")");
			return (bool.TryParse(resp, out retVal) && retVal);
		}

		/// <summary>
		/// Gets the value of the attribute represented by the given string.
		/// </summary>
		/// <param name="attrName">The name of the attribute to retrieve.</param>
		public string GetAttribute(string attrName)
		{
			// The extra hasAttribute query makes a missing attribute return null rather than
			// whatever text the connector returns for a script null.
			if (!HasAttribute(attrName))
				return null;

			return this.Get("getAttribute(" + attrName.QuoteAndEscape() + ")");
		}

		/// <summary>
		/// Sets the value of the attribute represented by the given string.
		/// </summary>
		/// <param name="attrName">The name of the attribute to set.</param>
		/// <param name="value">The new value to assign to the attribute.</param>
		public void SetAttribute(string attrName, string value)
		{
			// Get is used only to send the call; its response is discarded. Both name and value
			// are quoted and escaped as string literals.
			this.Get("setAttribute(" + attrName.QuoteAndEscape() + "," + value.QuoteAndEscape() + ")");
		}

		/// <summary>
		/// Clicks on the element, using its parent container.
		/// </summary>
		public void Click()
		{
			// The node is passed to the script function by its registry reference, not by id or
			// selector.
			this.Execute("_amCk(" + JsId + ")");
		}

		/// <summary>
		/// Double-clicks on the element.
		/// </summary>
		public void DoubleClick()
		{
			this.Execute("_amDCk(" + JsId + ")");
		}

		/// <summary>
		/// Does a left-click and hold.
		/// </summary>
		public void ClickAndHold()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Releases a mouse button press-and-hold.
		/// </summary>
		public void Release()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Right clicks on this element.
		/// </summary>
		public void ContextClick()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Gets or sets the inner text for this element. (The text as it would display on the screen.)
		/// </summary>
		public string TextContent
		{
			get { return this.Get("textContent"); }
			set { this.SetProperty("textContent", value); }
		}

		public virtual string Text
		{
			get { return this.TextContent; }
			set { this.TextContent = value; }
		}

		public virtual bool Displayed
		{
			get { throw new NotSupportedException(); }
		}

		public virtual bool Checked
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public string InnerHTML
		{
			get { return this.Get("innerHTML"); }
			set { this.SetProperty("innerHTML", value); }
		}

		public Offset GetPhysicalOffset()
		{
			// The result stays (0,0) unless the response has exactly two comma-separated integers.
			// For example, "12,40" gives X=12 and Y=40, while "12.5,40" or "12" leaves both at 0.
			var offset = new Offset { X = 0, Y = 0 };

			var request = "_amGp(" + JsId + ")";
			var response = GetString(request);
			var values = response.Split(new[] { ',' });
			if (values.Length == 2)
			{
				int x, y;
				if (int.TryParse(values[0], out x) && int.TryParse(values[1], out y))
				{
					offset.X = x;
					offset.Y = y;
				}
			}

			return offset;
		}

		public void ToggleHighlight(bool enabled)
		{
			// The flag is sent as 1 or 0 because the request is plain script text.
			this.Execute("_amHl(" + JsId + "," + (enabled ? 1 : 0) + ")");
		}

		public virtual HtmlElementType ElementType
		{
			get
			{
				// Tag comes from nodeName, which HTML documents report in upper case, so it is
				// lower-cased before matching. Tags such as "input" or "nav" map here, but tags
				// absent from this list fall through to Unknown.
				switch (this.Tag.ToLowerInvariant())
				{
					case "body":
						return HtmlElementType.Body;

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

					case "nav": return HtmlElementType.Navigation;
				}

				return HtmlElementType.Unknown;
			}
		}

		public List<IHtmlElement> ChildElements
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override string ToString()
		{
			// Maps ElementType to a localized label from resources. Types without a case,
			// including Input, Navigation and Unknown, use the generic format with the raw tag.
			switch (this.ElementType)
			{
				case HtmlElementType.Body:
					return R.HtmlBody;

				// just text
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
					// Block-level text tags share one format string, with the tag name inserted.
					return string.Format(R.HtmlText_f, this.Tag);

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
					// Ordered and unordered lists deliberately share the HtmlUl label.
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
					// The heading level is the enum offset from Heading1 plus one. For example,
					// Heading3 gives 3, provided Heading1 through Heading6 are consecutive enum
					// values.
					return string.Format(R.HtmlHX, (int)this.ElementType - (int)HtmlElementType.Heading1 + 1);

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

				// just text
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
					// Inline text tags share one format string, with the tag name inserted.
					return string.Format(R.HtmlSpan_f, this.Tag);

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
					// A button element reuses the input-button label, so it reads the same as an
					// input of type button.
					return R.HtmlInputButton;

				// Reached for every type not listed above, including Input, Navigation and
				// Unknown.
				default:
					return string.Format(R.HtmlMisc_f, this.Tag);
			}
		}

		/// <summary>
		/// send keys to the element as keyboard input
		/// </summary>
		/// <param name="keys"></param>
		public void SendKeys(string keys)
		{
			throw new NotImplementedException();
		}
	}
}
