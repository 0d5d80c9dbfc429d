using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    /// <summary>
    /// Represents an IFrame 
    /// </summary>
    public class HtmlFrame : HtmlElement, IHtmlIFrame
    {
        private SeleniumElement mDocumentElement = null;
        private string mFramePath = null;

        public string FramePath => mFramePath;

        public HtmlFrame(SeleniumElement element, string framePath) : base(element)
        {
            // The path must be set before the lookup below, which reads mFramePath.
            this.mFramePath = framePath;
            InitializeDocumentElement(element.WebDriverWrapper);
        }

        private void InitializeDocumentElement(SeleniumDriverWrapper driver)
        {
            // Resolved once at construction: SeleniumDocument and Document reuse this element and
            // never repeat the lookup.
            mDocumentElement = driver.FindDocumentElementByPath(mFramePath);
        }

        /// <summary>
        /// Returns the selenium document
        /// </summary>
        public SeleniumElement SeleniumDocument => mDocumentElement;

        /// <summary>
        /// Returns the DOM Document (only valid if isAccessible is true)
        /// </summary>
        public IHtmlDocument Document => new HtmlDocument(SeleniumDocument, mWebDriverWrapper);
    }
}
