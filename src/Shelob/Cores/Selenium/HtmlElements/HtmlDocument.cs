using System;
using System.Collections.Generic;
using System.Linq;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using System.Text;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements
{
    public class HtmlDocument : IHtmlDocument
    {
        #region Properties

        private Wrappers.SeleniumElement mDocumentElement;
        private Wrappers.SeleniumDriverWrapper mWebDriverWrapper;
        private string mSearchFramePath;

        private IWebDriver mWebDriver => mWebDriverWrapper.WebDriver;

        public HtmlDocument(Wrappers.SeleniumElement documentElement, Wrappers.SeleniumDriverWrapper driver)
        {
            this.mWebDriverWrapper = driver;
            this.mDocumentElement = documentElement;
        }

        #endregion

        public void SetSearchFramePath(string path)
        {
            this.mSearchFramePath = path; 
        }

        #region IDomNode

        public IDomNode Parent => HtmlElement.CreateElement(mDocumentElement.FindElement(By.XPath("..")));

        public string NodeName => mDocumentElement.TagName;

        public bool Equals(IDomNode node)
        {
            var element = node as HtmlElement;
            if (element == null)
                return false;
            return element.SeleniumElement.Equals(mDocumentElement);
        }

        #endregion

        #region IRenderHtmlDocument

        public string Url
        {
            get
            {
                return this.mWebDriver.Url;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsLoaded { get; }

        public IHtmlElement Container => HtmlElement.CreateElement(mDocumentElement);

        #endregion

        #region IHtmlDocument
        public IHtmlElement GetElementAt(int x, int y)
        {
            throw new NotImplementedException();
        }

        public IHtmlElement GetElementById(string id)
        {
            var el = mWebDriverWrapper.FindElement(By.Id(id), this.mSearchFramePath, GetBoundedElement());
            return HtmlElement.CreateElement(el);
        }

        public IHtmlElementCollection GetAllElements()
        {
            throw new NotImplementedException();
        }

        public IHtmlElementCollection GetElementsByName(string name)
        {
            var list = mWebDriverWrapper.FindElements(By.Name(name), this.mSearchFramePath, GetBoundedElement()).Select((s) => HtmlElement.CreateElement(s)).ToList();
            return new SearchResultCollection(list);
        }

        public IHtmlElementCollection GetElementsByTagName(string tagName)
        {
            List<IHtmlElement> list = new List<IHtmlElement>();
            if (!tagName.Equals("html", StringComparison.CurrentCultureIgnoreCase))
            {
                list = mWebDriverWrapper.FindElements(By.TagName(tagName), this.mSearchFramePath, GetBoundedElement()).Select((s) => HtmlElement.CreateElement(s)).ToList();
            }
            else
            {
                list.Add(HtmlElement.CreateElement(mWebDriverWrapper.GetDocumentElement(mSearchFramePath)));
            }
            return new SearchResultCollection(list);
        }

        public IHtmlElementCollection GetElementsByAttribute(List<HtmlAttribute> attributes)
        {
            if (attributes == null || attributes.Count == 0)
                return new SearchResultCollection(new List<IHtmlElement>() { });
            string selector = BuildAttributesSelector(attributes);

            var list = mWebDriverWrapper.FindElements(By.CssSelector(selector), this.mSearchFramePath, GetBoundedElement()).Select(HtmlElement.CreateElement).ToList();
            return new SearchResultCollection(list);
        }

        public IHtmlElementCollection GetElementsByContent(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
                return new SearchResultCollection(new List<IHtmlElement>() { });

            List<Tuple<string, SeleniumElement>> elementsWithContent = new List<Tuple<string, SeleniumElement>>();
            elementsWithContent = mWebDriverWrapper.FindElementsWithContent(By.XPath(".//*"), this.mSearchFramePath, GetBoundedElement()).ToList();

            var elements = elementsWithContent.Where(s => s.Item1.Equals(content, StringComparison.InvariantCulture)).Select(s => s.Item2).ToList();
            var list = elements.Select(HtmlElement.CreateElement).ToList();

            return new SearchResultCollection(list);
        }

        private IWebElement GetBoundedElement()
        {
            IWebElement element = null;
            if (string.IsNullOrWhiteSpace(mSearchFramePath))
                element = mDocumentElement.Element;
            return element;
        }

        #endregion

        #region Utils

        private string BuildAttributesSelector(List<HtmlAttribute> attributes)
        {
            if (attributes == null || attributes.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            foreach (var attr in attributes)
            {
                var value = attr.Value != null ? "='" + attr.Value.Replace("\\", "\\\\").Replace("'", "\\'") + "'" : "";
                var attrLine = "[" + attr.Name + value + "]";
                sb.Append(attrLine);
            }
            return sb.ToString();
        } 

        #endregion
    }
}
