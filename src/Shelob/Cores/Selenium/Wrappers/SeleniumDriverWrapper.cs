using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Utils;
using Newtonsoft.Json;
using OpenQA.Selenium;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers
{
    /// <summary>
    /// This class allow to switch automatically between selenium frames and main page.
    /// </summary>
    public class SeleniumDriverWrapper : IDisposable
    {
        #region Properties

        public IWebDriver WebDriver { get; private set; }

        #endregion

        public SeleniumDriverWrapper(IWebDriver driver)
        {
            WebDriver = driver;
        }

        #region Document Methods

        protected virtual IWebElement GetDocumentElement(IWebDriver driver)
        {
            return driver.FindElement(By.TagName("html"));
        }

        public SeleniumElement GetDocumentElement(string framePath = null)
        {
            return Execute((driver) =>
            {
                IWebElement be = GetDocumentElement(driver.WebDriver);
                return new SeleniumElement(be, driver, framePath);
            }, framePath);
        }

        #endregion

        #region Elements

        public SeleniumElement FindElement(By by, string framePath, IWebElement element = null)
        {
            return Execute((driver) =>
            {
                var be = element ?? GetDocumentElement(driver.WebDriver);
                IWebElement el = be.FindElement(by);
                return new SeleniumElement(el, driver, framePath);
            }, framePath);
        }

        public List<SeleniumElement> FindElements(By by, string framePath, IWebElement element = null)
        {
            return Execute((driver) =>
            {
                var be = element ?? GetDocumentElement(driver.WebDriver);
                return be.FindElements(by).ToList().Select(s => new SeleniumElement(s, driver, framePath)).ToList();
            }, framePath) ?? new List<SeleniumElement>();
        }

        public List<Tuple<string, SeleniumElement>> FindElementsWithContent(By by, string framePath, IWebElement element = null)
        {
            return Execute((driver) =>
            {
                List<Tuple<string, SeleniumElement>> items = new List<Tuple<string, SeleniumElement>>();

                var be = element ?? GetDocumentElement(driver.WebDriver);
                var elements = be.FindElements(by).ToList();
                foreach (var el in elements)
                {
                    items.Add(new Tuple<string, SeleniumElement>(el.GetAttribute("textContent"), new SeleniumElement(el, driver, framePath)));
                }
                return items;
            }, framePath) ?? new List<Tuple<string, SeleniumElement>>();
        }

        #endregion

        #region Document Utils
        public SeleniumElement FindDocumentElementByPath(string framePath)
        {
            return Execute((driver) =>
            {
                IWebElement le = GetDocumentElement(driver.WebDriver);
                return new SeleniumElement(le, driver, framePath);
            }, framePath);
        }

        #endregion

        #region Wrapper Methods

        private readonly object mContextSwitchLock = new object();
        private string mCurrentPath = String.Empty;

        public T Execute<T>(Func<SeleniumDriverWrapper, T> action, string framePath = "")
        {
            lock (mContextSwitchLock)
            {
                try
                {
                    SwitchToContext(WebDriver, framePath);
                    return action.Invoke(this);
                }
                catch (Exception)
                {
                    return default(T);
                }
                finally
                {
                    SwitchToDefaultContext(WebDriver);
                }
            }
        }

        public void Execute(Action<SeleniumDriverWrapper> action, string framePath = "")
        {
            lock (mContextSwitchLock)
            {
                try
                {
                    try
                    {
                        SwitchToContext(WebDriver, framePath);
                        action.Invoke(this);
                    }
                    catch (Exception) { }
                }
                finally
                {
                    SwitchToDefaultContext(WebDriver);
                }
            }
        }

        public virtual bool CompareElements(IWebElement el1, IWebElement el2)
        {
            return el1.Equals(el2);
        }

        /// <summary>
        /// Switch the driver to the default frame context
        /// </summary>
        /// <param name="driver">Interacted driver instance</param>
        private void SwitchToDefaultContext(IWebDriver driver)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(mCurrentPath))
                    return;
                driver.SwitchTo().DefaultContent();
                mCurrentPath = String.Empty;
            }
            catch (NoSuchWindowException) { }
        }

        /// <summary>
        /// <p>Switch the driver to framePath context.</p>
        /// <p>It's use the following format: root/id/index/index</p>
        /// <seealso cref="https://developers.google.com/web/updates/2018/02/devtools#frame-ids"/>
        /// </summary>
        /// <param name="driver">Interacted driver instance</param>
        /// <param name="framePath">FrameId path</param>
        private void SwitchToContext(IWebDriver driver, string framePath)
        {
            if (String.IsNullOrWhiteSpace(framePath))
                return;
            mCurrentPath = framePath;

            string[] localFramePath = framePath.Trim('/').Split('/');
            foreach (var node in localFramePath)
            {
                var be = GetDocumentElement(driver);
                if (Regex.IsMatch(node, @"^[1-9][0-9]*$"))
                {
                    int index = int.Parse(node) - 1;
                    var iframeArr = be.FindElements(By.TagName("iframe")).ToList();
                    var frameArr = be.FindElements(By.TagName("frame")).ToList();
                    var frameConcat = iframeArr.Concat(frameArr).ToList();
                    var frames = frameConcat.Where(f => { return f.Size.Width != 0 && f.Size.Height != 0; }).OrderBy(frame => frame.Location, new PointComparer()).ToList();
                    if (index < 0 || index >= frames.Count)
                        throw new NoSuchFrameException(framePath);
                    driver.SwitchTo().Frame(frames[index]);
                }
                else
                {
                    IWebElement element = be.FindElement(By.Id(node));
                    driver.SwitchTo().Frame(element);
                }
            }
        }

        #endregion


        #region Dispose

        private bool _isDisposed = false;

        private void ReleaseUnmanagedResources()
        {
            WebDriver?.Dispose();
            WebDriver = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_isDisposed)
                return;

            _isDisposed = true;
            ReleaseUnmanagedResources();
        }

        ~SeleniumDriverWrapper()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
