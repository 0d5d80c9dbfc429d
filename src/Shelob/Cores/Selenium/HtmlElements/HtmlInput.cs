using BelveNex.Resources.Plugins.Web;
using OpenQA.Selenium;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    /// <summary>
    /// Represents an Input Tag.
    /// </summary>
    class HtmlInput : HtmlElement, IHtmlInput
    {
        HtmlInputType? mType;

        public HtmlInput(HtmlElement element) : base(element.SeleniumElement)
        {
            mType = null;
        }

        /// <summary>
        /// <seealso cref="IHtmlElement.Text"/>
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

        /// <summary>
        /// Gets or sets the input value of the Input Tag
        /// </summary>
        public string Value
        {
            get
            {
                return SeleniumElement.GetProperty("value");
            }
            set
            {
                SeleniumElement.SetProperty("value", value);
            }
        }

        /// <summary>
        /// Gets or sets the checked value of the Input Tag.
        /// Only applicable to checkbox tags or radio button tags
        /// </summary>
        public bool Checked
        {
            get
            {
                var s = SeleniumElement.GetAttribute("checked");
                return (s != null && bool.Parse(s));
            }
            set
            {
                SeleniumElement.SetProperty("checked", value ? value.ToString() : string.Empty); // the property; '' is false in JavaScript
            }
        }

        /// <summary>
        /// Gets the type of the Input Tag as a HtmlInputType based on the attribute 'type'.
        ///    button => HtmlInputType.Button,
        ///    checkbox => HtmlInputType.Checkbox,
        ///    file => HtmlInputType.FileUploader,
        ///    hidden => HtmlInputType.HiddenText,
        ///    image => HtmlInputType.ImageInput
        ///    password => HtmlInputType.PasswordBox,
        ///    radio => HtmlInputType.RadioButton,
        ///    reset => HtmlInputType.ResetButton,
        ///    submit => HtmlInputType.SubmitButton,
        ///    text => HtmlInputType.TextBox,
        ///    default => HtmlInputType.Unknown
        /// </summary>
        public HtmlInputType InputType
        {
            get
            {
                if (mType.HasValue == false)
                {
                    var value = GetAttribute("type") ?? string.Empty;

                    switch (value.ToLower())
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

        /// <summary>
        /// <see cref="HtmlElement.ToString"/>
        /// </summary>
        public override string ToString()
        {
            switch (InputType)
            {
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
                case HtmlInputType.Unknown:
                case HtmlInputType.Button:
                default:
                    return R.HtmlInputMisc;
            }
        }

        /// <summary>
        /// Select all text and send the keys.
        ///     <see cref="IHtmlElement.Text"/>
        /// </summary>
        /// <param name="keys"></param>
        public override void SendKeys(string keys)
        {
            try
            {
                base.SendKeys(keys);
            }
            catch (StaleElementReferenceException)
            { //happens from javascript
                Text = keys;
            }
        }
    }
}
