/*
 * Wraps an INPUT element, reading its type once from the "type" attribute and keeping it so that
 * Text can map to the value attribute and ToString can give a description for each input type.
 * Text and Value read and write the value attribute directly.
 */
using System;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.InternetExplorer
{
	/// <summary>
	/// Object representing an IE &lt;INPUT&gt; tag.
	/// This object supports the <see cref="IHtmlInput"/> derivative.
	/// </summary>
	internal class HtmlInput :
		HtmlElement,
		IHtmlInput
	{
		/// <summary>
		/// Null until InputType is first read, then holds the parsed type for the life of this
		/// wrapper.
		/// </summary>
		private HtmlInputType? mType;

		public HtmlInput()
		{
			mType = null;
		}

		#region IHtmlInput Members
		/// <summary>
		/// Setting Text on an input writes its value attribute rather than its inner text.
		/// </summary>
		public override string Text { get => Value; set => Value = value; }

		public string Value
		{
			get { return Element.getAttribute("value", 0); }
			set { Element.setAttribute("value", value, 1); }
		}

		public HtmlInputType InputType
		{
			get
			{
				// Parses only once, so later changes to the type attribute are not seen by this
				// wrapper.
				if (!mType.HasValue)
				{
					// have to parse it
					string type = GetAttribute("type") ?? string.Empty;

					// A failed or empty type lookup yields "" from GetAttribute, which lands in
					// Unknown, as do unlisted types.
					switch (type.ToLower())
					{
						case "button":
							mType = HtmlInputType.Button;
							break;
						case "checkbox":
							mType = HtmlInputType.Checkbox;
							break;
						case "file":
							mType = HtmlInputType.FileUploader;
							break;
						case "hidden":
							mType = HtmlInputType.HiddenText;
							break;
						case "image":
							mType = HtmlInputType.ImageInput;
							break;
						case "password":
							mType = HtmlInputType.PasswordBox;
							break;
						case "radio":
							mType = HtmlInputType.RadioButton;
							break;
						case "reset":
							mType = HtmlInputType.ResetButton;
							break;
						case "submit":
							mType = HtmlInputType.SubmitButton;
							break;
						case "text":
							mType = HtmlInputType.TextBox;
							break;
						default:
							mType = HtmlInputType.Unknown;
							break;
					}
				}

				return mType.Value;
			}
		}

		#endregion

		public override string ToString()
		{
			switch (InputType)
			{
				case HtmlInputType.Button:
					return R.HtmlInputButton;
				case HtmlInputType.Checkbox:
					return R.HtmlInputCheckbox;
				case HtmlInputType.FileUploader:
					return R.HtmlInputFile;
				case HtmlInputType.HiddenText:
					return R.HtmlInputHidden;
				case HtmlInputType.ImageInput:
					return R.HtmlInputImage;
				case HtmlInputType.PasswordBox:
					return R.HtmlInputPassword;
				case HtmlInputType.RadioButton:
					return R.HtmlInputRadio;
				case HtmlInputType.ResetButton:
					return R.HtmlInputReset;
				case HtmlInputType.SubmitButton:
					return R.HtmlInputSubmit;
				case HtmlInputType.TextBox:
					return R.HtmlInputText;
			}
			// Unknown and any type without a case here share the general input description.
			return R.HtmlInputMisc;
		}
	}
}
