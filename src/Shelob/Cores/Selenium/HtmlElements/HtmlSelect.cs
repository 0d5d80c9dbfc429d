using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    class HtmlSelect : HtmlElement, IHtmlSelect
    {
        /// <summary>
        /// Initializes the HtmlSelect Element and the corresponding collection of IHtmlElements.
        /// </summary>
        /// <param name="element"></param>
        public HtmlSelect(HtmlElement element) : base(element.SeleniumElement)
        {
            Options = element.SeleniumElement.FindElements(By.XPath("option")).Select(HtmlElement.CreateElement).ToList();
        }

        /// <summary>
        /// Gets the option text for the the first selected option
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
        /// Gets or sets the index of the selected item.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return int.Parse(mSeleniumElement.GetProperty("selectedIndex"));
            }
            set
            {
                mSeleniumElement.SetProperty("selectedIndex", value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets a value. In IE, a value has t obe specified in order to be chosen.
        /// If no value is specified, the text value does not get selected.
        /// </summary>
        public string Value
        {
            get
            {
                return mSeleniumElement.GetProperty("value");
            }
            set
            {
                mSeleniumElement.SetProperty("value", value);
            }
        }

        /// <summary>
        /// Gets all the IHtmlSelectOption in this select tag.
        /// </summary>
        public List<IHtmlElement> Options { get; set; }
    }

    /// <summary>
    /// Represents a select option in a select tag.
    /// </summary>
    public class HtmlSelectOption : HtmlElement, IHtmlSelectOption
    {
        public HtmlSelectOption(HtmlElement element) : base(element.SeleniumElement) { }

        const string selectedAttr = "selected";

        /// <summary>
        /// Gets or sets the selected attribute of this Option tag.
        /// </summary>
        public bool Selected
        {
            get
            {
                var s = mSeleniumElement.GetAttribute(selectedAttr);
                return s != null && bool.Parse(s);
            }
            set
            {
                if (value)
                    mSeleniumElement.SetProperty(selectedAttr, value.ToString());
                else
                    mSeleniumElement.SetProperty(selectedAttr, string.Empty);
            }
        }
    }
}
