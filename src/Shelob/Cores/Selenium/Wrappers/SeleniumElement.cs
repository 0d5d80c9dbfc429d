using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers
{
    using Actions = OpenQA.Selenium.Interactions.Actions;
    public class SeleniumElement
    {
        private readonly IWebElement mSeleniumElement;
        private readonly SeleniumDriverWrapper mWebDriverWrapper;
        private readonly string mFramePath;

        public string FramePath => this.mFramePath;

        public SeleniumDriverWrapper WebDriverWrapper => mWebDriverWrapper;

        public IWebElement Element => mSeleniumElement;

        public SeleniumElement(IWebElement element, SeleniumDriverWrapper driver, string framePath = null)
        {
            this.mSeleniumElement = element;
            this.mWebDriverWrapper = driver;
            this.mFramePath = framePath;
        }

        public List<SeleniumElement> GetFrameElements()
        {
            var frames = mWebDriverWrapper.FindElements(By.TagName("frame"), this.mFramePath, this.mSeleniumElement) ?? new List<SeleniumElement>();
            var iframes = mWebDriverWrapper.FindElements(By.TagName("iframe"), this.mFramePath, this.mSeleniumElement) ?? new List<SeleniumElement>();
            return frames.Concat(iframes).ToList();
        }

        public List<SeleniumElement> FindElements(By by, string framePath)
        {
            return mWebDriverWrapper.FindElements(by, framePath, this.mSeleniumElement);
        }

        public List<SeleniumElement> FindElements(By by)
        {
            return mWebDriverWrapper.FindElements(by, this.mFramePath, this.mSeleniumElement);
        }

        public SeleniumElement FindElement(By by, string framePath)
        {
            return mWebDriverWrapper.FindElement(by, framePath, this.mSeleniumElement);
        }

        public SeleniumElement FindElement(By by)
        {
            return FindElement(by, mFramePath);
        }

        public SeleniumElement FindElementByXPath(string xpathExpression)
        {
            return FindElement(By.XPath(xpathExpression));
        }

        public SeleniumElement GetParentElement(string tag)
        {
            return this.Execute(() =>
            {
                int counter = 512;
                var parent = this.mSeleniumElement.FindElement(By.XPath(".."));
                while (parent.TagName != "html" && parent.TagName != tag && (counter = --counter) > 0)
                {
                    parent = parent.FindElement(By.XPath(".."));
                }
                if (counter <= 0)
                    return null;
                return new SeleniumElement(parent, mWebDriverWrapper, mFramePath);
            });
        }

        public string TagName
        {
            get
            {
                return this.Execute(() => mSeleniumElement?.TagName);
            }
        }

        public Point Location
        {
            get
            {
                return this.Execute(() => this.mSeleniumElement.Location);
            }
        }

        public Size Size
        {
            get
            {
                return this.Execute(() => this.mSeleniumElement.Size);
            }
        }

        // Attribute

        public string GetAttribute(string attribute)
        {
            return this.Execute(() => mSeleniumElement?.GetAttribute(attribute));
        }

        public void SetAttribute(string attrName, string value)
        {
            this.Execute(() =>
            {
                IJavaScriptExecutor js = (IJavaScriptExecutor)this.mWebDriverWrapper.WebDriver;
                js.ExecuteScript("arguments[0].setAttribute(arguments[1], arguments[2]);", mSeleniumElement, attrName, value);
            });
        }

        public void RemoveAttribute(string attrName)
        {
            this.Execute(() =>
            {
                IJavaScriptExecutor js = (IJavaScriptExecutor)this.mWebDriverWrapper.WebDriver;
                js.ExecuteScript("arguments[0].removeAttribute(arguments[1]);", mSeleniumElement, attrName);
            });
        }

        public void SetTextContent(string content)
        {
            this.Execute(() =>
            {
                IJavaScriptExecutor js = (IJavaScriptExecutor)this.mWebDriverWrapper.WebDriver;
                js.ExecuteScript("var el=arguments[0]; el.textContent='" + EscapeSpecialCharacters(content) + "';", mSeleniumElement);
            });
        }

        public void SetInnerHtml(string html)
        {
            this.Execute(() =>
            {
                IJavaScriptExecutor js = (IJavaScriptExecutor)this.mWebDriverWrapper.WebDriver;
                js.ExecuteScript("var el=arguments[0]; el.innerHTML='" + EscapeSpecialCharacters(html) + "';", mSeleniumElement);
            });
        }

        public object InjectScript(string script)
        {
            return this.Execute(() =>
            {
                IJavaScriptExecutor js = (IJavaScriptExecutor)this.mWebDriverWrapper.WebDriver;
                object ret = null;
                try
                {
                    ret = js.ExecuteScript(script);
                }
                catch (Exception ex)
                {
                    ret = ex;
                }
                return ret;
            });
        }

        public void SetProperty(string propertyName, string value)
        {
            this.Execute(() =>
            {
                IJavaScriptExecutor js = (IJavaScriptExecutor)this.mWebDriverWrapper.WebDriver;
                js.ExecuteScript("var el=arguments[0]; el." + propertyName + "='" + EscapeSpecialCharacters(value) + "';", mSeleniumElement);
            });
        }

        public String EscapeSpecialCharacters(String value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        public string GetProperty(string propertyName)
        {
            return this.Execute(() =>
            {
                IJavaScriptExecutor js = (IJavaScriptExecutor)this.mWebDriverWrapper.WebDriver;
                return js.ExecuteScript("var el=arguments[0]; return el." + propertyName + ";", mSeleniumElement)?.ToString();
            });
        }

        private void ScrollIntoView()
        {
            IJavaScriptExecutor js = (IJavaScriptExecutor)this.mWebDriverWrapper.WebDriver;
            js.ExecuteScript("arguments[0].scrollIntoView({ block: \"center\", behavior: \"smooth\" });", mSeleniumElement);
            Thread.Sleep(500);
        }

        public void Click()
        {
            this.Execute(() =>
            {
                ScrollIntoView();
                this.mSeleniumElement.Click();
            });
        }

        public void DoubleClick()
        {
            this.Execute(() =>
            {
                ScrollIntoView();
                var actions = new Actions(this.mWebDriverWrapper.WebDriver);
                actions.DoubleClick(mSeleniumElement).Build().Perform();
            });
        }

        public void ClickAndHold()
        {
            this.Execute(() =>
            {
                ScrollIntoView();
                var actions = new Actions(this.mWebDriverWrapper.WebDriver);
                actions.ClickAndHold(mSeleniumElement).Build().Perform();
            });
        }

        public void Release()
        {
            this.Execute(() =>
            {
                ScrollIntoView();
                var actions = new Actions(this.mWebDriverWrapper.WebDriver);
                actions.Release(mSeleniumElement).Build().Perform();
            });
        }

        public void ContextClick()
        {
            this.Execute(() =>
            {
                ScrollIntoView();
                var actions = new Actions(this.mWebDriverWrapper.WebDriver);
                actions.ContextClick(mSeleniumElement).Build().Perform();
            });
        }

        public override bool Equals(Object obj)
        {
            SeleniumElement element = obj as SeleniumElement;
            if (element == null)
                return false;
            return this.WebDriverWrapper.CompareElements(this.mSeleniumElement, element.Element);
        }

        public override int GetHashCode()
        {
            return this.mSeleniumElement.GetHashCode();
        }

        private void Execute(Action action)
        {
            this.mWebDriverWrapper.Execute((driver) =>
            {
                action.Invoke();
            }, this.mFramePath);
        }

        private T Execute<T>(Func<T> action)
        {
            return this.mWebDriverWrapper.Execute((driver) => action.Invoke(), mFramePath);
        }
    }
}
