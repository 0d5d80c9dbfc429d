/*
 * Wraps an input element. Text is redirected to the value property instead of textContent.
 * InputType is derived from the type attribute on first read and cached in mType, and ToString
 * maps that cached type to a resource label.
 */
namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	internal class HtmlInput : HtmlElement, IHtmlInput
	{
		/// <summary>
		/// Null until InputType is first read. After that it keeps that value for the lifetime of
		/// this wrapper, so later changes to the type attribute in the page are not seen.
		/// </summary>
		private HtmlInputType? mType;

		public HtmlInput()
		{
			mType = null;
		}

		/// <summary>
		/// For inputs the visible text is the value property, so reading or setting Text goes
		/// through Value.
		/// </summary>
		public override string Text
		{
			get
			{
				return Value;
			}
			set
			{
				Value = value;
			}
		}

		public string Value
		{
			// GetStringProperty turns a "null" response into a C# null.
			get { return GetStringProperty("value"); }
			set { SetProperty("value", value); }
		}

		public HtmlInputType InputType
		{
			get
			{
				if (!mType.HasValue)
				{
					// A missing attribute gives null from GetAttribute, which becomes an empty
					// string and lands in the default branch as Unknown. Names outside the ten
					// listed, for example "email", also become Unknown.
					string typeName = GetAttribute("type") ?? string.Empty;

					switch (typeName.ToLower())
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

		public override string ToString()
		{
			switch (this.InputType)
			{
				case HtmlInputType.Button:
					return Resources.Plugins.Web.R.HtmlInputButton;

				case HtmlInputType.Checkbox:
					return Resources.Plugins.Web.R.HtmlInputCheckbox;

				case HtmlInputType.FileUploader:
					return Resources.Plugins.Web.R.HtmlInputFile;

				case HtmlInputType.HiddenText:
					return Resources.Plugins.Web.R.HtmlInputHidden;

				case HtmlInputType.ImageInput:
					return Resources.Plugins.Web.R.HtmlInputImage;

				case HtmlInputType.PasswordBox:
					return Resources.Plugins.Web.R.HtmlInputPassword;

				case HtmlInputType.RadioButton:
					return Resources.Plugins.Web.R.HtmlInputRadio;

				case HtmlInputType.ResetButton:
					return Resources.Plugins.Web.R.HtmlInputReset;

				case HtmlInputType.SubmitButton:
					return Resources.Plugins.Web.R.HtmlInputSubmit;

				case HtmlInputType.TextBox:
					return Resources.Plugins.Web.R.HtmlInputText;

				// Covers Unknown and any other type value.
				default:
					return Resources.Plugins.Web.R.HtmlInputMisc;
			}
		}
	}
}
