using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using OpenQA.Selenium;

using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Utils;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using BelveNex.Plugins.Dissection.Shelob.Cores.EdgeSelenium;
using BelveNex.Plugins.Dissection.Shelob.Cores.ChromeSelenium;
using BelveNex.Plugins.Dissection.Shelob.Cores.FirefoxSelenium;
using System.Linq.Expressions;
using Newtonsoft.Json;
using BelveNex.Resources.Plugins.Web;
using System.IO;
using System.Text.RegularExpressions;

namespace BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium
{
    public abstract class SeleniumAdapter : BrowserAdapter
    {
        #region Constants
        #region SeleniumSupportedBrowsers
        private static BrowserType SeleniumBrowsersSupportedAutomation
            = BrowserType.InternetExplorer
            | BrowserType.Firefox
            | BrowserType.Chrome
            | BrowserType.Edge
            | BrowserType.Opera;

        private static BrowserType ChromiumBasedBrowsers
            = BrowserType.Chrome
             | BrowserType.Edge;

        public static readonly IList<BrowserType> SeleniumSupportedBrowsers =
            new List<BrowserType>()
            {
                BrowserType.DefaultBrowser,
                BrowserType.InternetExplorer,
                BrowserType.Chrome,
                BrowserType.Edge,
                BrowserType.Firefox,
                BrowserType.Safari
            };

        #endregion //SeleniumSupportedBrowsers

        #endregion //Constants

        public delegate void SeleniumElementPickedHandler(object sender);
        public event SeleniumElementPickedHandler BrowserElementSelectionEnded;

        protected bool mIsDisposed;

        private bool mBrowserSelectionEnded = true;

        private IWebElement mSelectedElement = null;
        private LocatedElement mLocatedElement = null;
        private string mSelectedElementPath = null;
        private bool mContinueSelection = false;
        private List<HtmlFrame> mInjectedFrames;
        private readonly object mSelectionLock = new object();

        public static List<string> ValidateExtensions(string[] extensions, Action<string> onDuplicateExtension)
        {
            List<string> validExtensions = new List<string>();
            for (int i = 0; i < extensions.Length; i++)
            {
                if (validExtensions.Contains(extensions[i]))
                {
                    if (onDuplicateExtension != null)
                        onDuplicateExtension(extensions[i]);

                    continue;
                }

                if (String.IsNullOrWhiteSpace(extensions[i]))
                {
                    throw new ActivityException(BrowserError.FileNotFound, string.Format(R.ExtensionFileNotFound, extensions[i]));
                }

                FileInfo info = null;

                try
                {
                    info = new FileInfo(extensions[i]);
                }
                catch(Exception ex)
                {
                    throw new ActivityException(BrowserError.FileNotFound, ex.Message);
                }

                if (!info.Exists)
                {
                    throw new ActivityException(BrowserError.FileNotFound, string.Format(R.ExtensionFileNotFound, extensions[i]));
                }

                if (!info.Extension.ToLower().Equals(".crx"))
                {
                    throw new ActivityException(BrowserError.InvalidFileFormat, string.Format(R.ExtensionFileInvalidFormat, extensions[i]));
                }

                validExtensions.Add(extensions[i]);
            }

            return validExtensions;
        }

        public static string FormalizeUrl(string url)
        {
            if(!Regex.IsMatch(url, @"^(view-source:)?[A-Za-z\+\.\-]+://"))
                url = "http://" + url;

            return url;
        }

        public static bool SupportsAutomationSelenium(BrowserType type)
        {
            return SeleniumBrowsersSupportedAutomation.HasFlag(type);
        }

        public static bool IsBrowserChromiumBased(BrowserType type)
        {
            return ChromiumBasedBrowsers.HasFlag(type);
        }

        public static BrowserAdapter Create(BrowserType type)
        {
            switch (type)
            {
                case BrowserType.InternetExplorer:
                    return new IeAdapter();
                case BrowserType.Edge:
                    return new EdgeAdapterSelenium();
                case BrowserType.Firefox:
                    return new FirefoxAdapterSelenium();
                case BrowserType.Chrome:
                    return new ChromeAdapterSelenium();
                default:
                    throw new ActivityException(BrowserError.BrowserUnsupported, R.ErrorBrowserUnsupported);
            }
        }

        public static BrowserAdapter Create(IntPtr windowHandle)
        {
            return Create(BrowserSelenium.GetBrowserType(windowHandle));
        }

        public static bool IsBrowserWindowClass(string windowClass)
        {
            switch (windowClass)
            {
                case "IEFrame":
                case "MozillaUIWindowClass":
                case "MozillaWindowClass":
                case "Chrome_WidgetWin_1":
                case "Windows.UI.Core.CoreWindow":
                    return true;
                default:
                    return false;
            }
        }

        protected BrowserSelenium Browser { get; set; }

        protected string SeleniumWindowHandle { get; set; }
        public int TabCount { get => Browser.WebDriver.WindowHandles.Count; }

        public bool SelectionEnded { get => mBrowserSelectionEnded; }

        public bool IsEdgeIEMode 
        {
            get
            {
                EdgeAdapterSelenium edge = this as EdgeAdapterSelenium;
                return edge != null && edge.IeModeEnabled;
            }
        }

        private bool TryFindMatchesById(IHtmlDocument doc, string id, out List<IHtmlElement> elements)
        {
            elements = new List<IHtmlElement>();
            var element = doc.GetElementById(id);
            if (element == null) return false;
            else
            {
                elements.Add(element);
                return true;
            }
        }

        private bool TryFindMatchesByName(IHtmlDocument doc, string name, out List<IHtmlElement> nameMatches)
        {
            var elements = doc.GetElementsByName(name);
            if (elements == null || elements.Count == 0)
            {
                nameMatches = new List<IHtmlElement>();
                return false;
            }
            else
            {
                nameMatches = elements.ToList();
                return true;
            }
        }

        private bool TryFindMatchesByTag(IHtmlDocument doc, string tag, out List<IHtmlElement> tagMatches)
        {
            var elements = doc.GetElementsByTagName(tag);
            if (elements == null || elements.Count == 0)
            {
                tagMatches = new List<IHtmlElement>();
                return false;
            }
            else
            {
                tagMatches = elements.ToList();
                return true;
            }
        }

        private bool TryFindMatchesByAttribute(IHtmlDocument doc, List<HtmlAttribute> attributes, out List<IHtmlElement> attributeMatches)
        {
            var elements = doc.GetElementsByAttribute(attributes);
            if (elements == null || elements.Count == 0)
            {
                attributeMatches = new List<IHtmlElement>();
                return false;
            }
            else
            {
                attributeMatches = elements.ToList();
                return true;
            }
        }

        private bool TryFindMatchesByContent(IHtmlDocument rootDoc, string contents, out List<IHtmlElement> contentMatches)
        {
            var elements = rootDoc.GetElementsByContent(contents);
            if (elements == null || elements.Count == 0)
            {
                contentMatches = new List<IHtmlElement>();
                return false;
            }
            else
            {
                contentMatches = elements.ToList();
                return true;
            }
        }

        public override string GetDefaultAttribute(LocatedElement locatedElement)
        {
            if (locatedElement.Tag.ToLower().Equals("input"))
            {
                if ((locatedElement.GetAttribute(AttributeType)?.ToLower().Equals("checkbox") == true) || (locatedElement.GetAttribute(AttributeType)?.ToLower().Equals("radio") == true))
                    return AttributeChecked;
                else
                    return AttributeValue;
            }
            else if (locatedElement.Tag.ToLower().Equals("select") || locatedElement.Tag.ToLower().Equals("textarea"))
                return AttributeValue;
            else
                return string.Empty;
        }

        public override IHtmlElement[] FindElements(
            string path,
            string id,
            string name,
            string tag,
            IEnumerable<HtmlAttribute> attributes,
            string contents
            )
        {
            if (mIsDisposed) return Array.Empty<IHtmlElement>();

            HtmlDocument doc = (HtmlDocument)Browser.Document;
            doc.SetSearchFramePath(!String.IsNullOrWhiteSpace(path) ? path : null);
            List<IHtmlElement> currentMatches = new List<IHtmlElement>();

            if (!String.IsNullOrWhiteSpace(id))
            {
                TryFindMatchesById(doc, id, out currentMatches);
                if (currentMatches.Count == 0)
                    return Array.Empty<IHtmlElement>();
            }

            if (!String.IsNullOrWhiteSpace(name))
            {
                if (currentMatches.Count == 0)
                {
                    TryFindMatchesByName(doc, name, out currentMatches);
                }
                else
                {
                    for (int i = currentMatches.Count - 1; i >= 0; i--)
                    {
                        var match = currentMatches[i];
                        if (!name.Equals(match.GetAttribute(AttributeName), StringComparison.OrdinalIgnoreCase))
                        {
                            currentMatches.RemoveAt(i);
                        }
                    }
                }

                if (currentMatches.Count == 0)
                    return Array.Empty<IHtmlElement>();
            }

            if (attributes != null && attributes.Any())
            {

                foreach (var attribute in attributes)
                {
                    if (currentMatches.Count == 0)
                    {
                        TryFindMatchesByAttribute(doc, new List<HtmlAttribute>() { attribute }, out currentMatches);
                    }
                    else
                    {
                        for (int i = currentMatches.Count - 1; i >= 0; i--)
                        {
                            var match = currentMatches[i];
                            try
                            {
                                var matchAttr = match.GetAttribute(attribute.Name);
                                if (String.IsNullOrWhiteSpace(matchAttr) || !String.Equals(attribute.Value, matchAttr, StringComparison.OrdinalIgnoreCase))
                                {
                                    currentMatches.RemoveAt(i);
                                }
                            }
                            catch
                            {
                                currentMatches.RemoveAt(i);
                            }

                        }
                    }

                    if (currentMatches.Count == 0)
                        return Array.Empty<IHtmlElement>();

                    if (attribute.Name == "data-id" && currentMatches.Count == 1) {
                        break;
                    }

                }
            }

            if (!String.IsNullOrWhiteSpace(tag))
            {
                if (currentMatches.Count == 0)
                {
                    TryFindMatchesByTag(doc, tag, out currentMatches);
                }
                else
                {
                    for (int i = currentMatches.Count - 1; i >= 0; i--)
                    {
                        var match = currentMatches[i];
                        if (!tag.Equals(match.Tag, StringComparison.OrdinalIgnoreCase))
                        {
                            currentMatches.RemoveAt(i);
                        }
                    }
                }

                if (currentMatches.Count == 0)
                    return Array.Empty<IHtmlElement>();
            }

            if (!String.IsNullOrWhiteSpace(contents))
            {
                if (currentMatches.Count == 0)
                {
                    TryFindMatchesByContent(doc, contents, out currentMatches);
                }
                else
                {
                    for (int i = currentMatches.Count - 1; i >= 0; i--)
                    {
                        var match = currentMatches[i];
                        if (!contents.Equals(match.TextContent, StringComparison.OrdinalIgnoreCase))
                        {
                            currentMatches.RemoveAt(i);
                        }
                    }
                }

                if (currentMatches.Count == 0)
                    return Array.Empty<IHtmlElement>();
            }

            if (currentMatches.Count == 0)
                return Array.Empty<IHtmlElement>();
            else
            {
                doc.SetSearchFramePath(null);
                return currentMatches.ToArray();
            }
        }

        private List<IHtmlElement> JoinResults(List<IHtmlElement> previousResults, List<IHtmlElement> currentResults)
        {
            if (previousResults == null || previousResults.Count == 0)
                return currentResults;

            return previousResults.Intersect(currentResults).ToList();
        }

        public override string Source { get => Browser.Source; }
        public override bool IsReady { get => !Browser.IsBusy(); }
        public override bool IsValid
        {
            get
            {
                bool result;

                try
                {
                    result = !mIsDisposed
                    && !string.IsNullOrWhiteSpace(SeleniumWindowHandle)
                    && Browser.WebDriver.WindowHandles.Any(w => w == SeleniumWindowHandle);
                }
                catch (Exception)
                {
                    result = false;
                }

                return result;
            }
        }
        public override string CurrentUrl { get => Browser.CurrentUrl; }
        public Process BrowserProcess { get => Browser.CurrentProcess; }

        public IHtmlElement SelectCurrent()
        {
            if (mSelectedElement == null)
                return null;

            return HtmlElement.CreateElement(new SeleniumElement(mSelectedElement, Browser.WebDriverWrapper, mSelectedElementPath));
        }

        public override void Open(string userProfile = null, string sessionName = null, string[] extensions = null)
        {
            if (mIsDisposed) return;

            Browser.Open(userProfile, sessionName, extensions);

            AddWindowHandleToDict(Browser.WebDriver.CurrentWindowHandle); //add opening window

            Browser.BrowserReady += RaiseBrowserReady;

            SeleniumWindowHandle = Browser.WebDriver.CurrentWindowHandle;

            WindowHandle = Browser.MainWindowHandle;

            BrowserProcess.EnableRaisingEvents = true;
            BrowserProcess.Exited += BrowserSelenium_Exited;
        }

        private void BrowserSelenium_Exited(object sender, EventArgs e)
        {
            RaiseBrowserWindowClosed();
            Dispose();
        }

        private void RaiseBrowserReady(object sender, BrowserReadyArgs args)
        {
            RaiseDocumentLoadedEvent();
        }

        public override void NavigateTo(string url)
        {
            Browser.NavigateTo(url);
        }

        public override void NavigateForward()
        {
            Browser.WebDriver.Navigate().Forward();
        }

        public override void Refresh()
        {
            Browser.WebDriver.Navigate().Refresh();
        }

        public override void Back()
        {
            Browser.WebDriver.Navigate().Back();
        }

        public override void SwitchTab(SwitchTabByEnum type, string value)
        {
            switch (type)
            {
                case SwitchTabByEnum.Title:
                    SwitchTab(x => x.Title.ToLower() == value.ToLower());
                    break;
                case SwitchTabByEnum.Domain:
                    SwitchTab(x => x.Url.GetHostAddress() == value.GetHostAddress());
                    break;
                case SwitchTabByEnum.Url:
                    SwitchTab(x => x.Url.ToLower() == value.ToLower());
                    break;
                case SwitchTabByEnum.Id:
                    if (Browser.WebDriver.WindowHandles.Contains(value))
                        Browser.WebDriver.SwitchTo().Window(value);
                    else
                        throw new ActivityException(BrowserError.TabNotFound, BelveNex.Resources.Plugins.Web.R.ErrorTabNotFound);
                    break;
            }
        }

        private void SwitchTab(Func<IWebDriver, bool> predicate)
        {
            var currentTab = Browser.WebDriver.CurrentWindowHandle;

            bool switched = false;
            foreach (var window in Browser.WebDriver.WindowHandles)
            {
                Browser.WebDriver.SwitchTo().Window(window);

                if (predicate.Invoke(Browser.WebDriver))
                {
                    if (Browser is EdgeBrowserSelenium edgeBrowser)
                        edgeBrowser.CheckAndFocusIeModeTab(window);

                    switched = true;
                    break;
                }
            }

            if (!switched)
            {
                Browser.WebDriver.SwitchTo().Window(currentTab);
                throw new ActivityException(BrowserError.TabNotFound, BelveNex.Resources.Plugins.Web.R.ErrorTabNotFound);
            }
        }

        public override void NewTab(string url)
        {
            var oldTabs = Browser.WebDriver.WindowHandles.ToList();

            if (this is EdgeAdapterSelenium edgeAdapter && edgeAdapter.IeModeEnabled)
            {
                Browser.WebDriver.SwitchTo().NewWindow(WindowType.Window);

                if (!string.IsNullOrWhiteSpace(url))
                    NavigateTo(url);
            }
            else
            {
                ((IJavaScriptExecutor)Browser.WebDriver).ExecuteScript("window.open(arguments[0]);", url ?? string.Empty);
            }

            var timeout = 100;
            while (Browser.WebDriver.WindowHandles.Count == oldTabs.Count && timeout > 0)
            {
                timeout--;
                Thread.Sleep(50);
            }

            var newTab = Browser.WebDriver.WindowHandles.FirstOrDefault(x => !oldTabs.Contains(x));

            if (string.IsNullOrEmpty(newTab))
                throw new ActivityException(BrowserError.FailedToOpenNewTab, BelveNex.Resources.Plugins.Web.R.ErrorFailedToOpenNewTab);

            Browser.WebDriver.SwitchTo().Window(newTab);

            AddWindowHandleToDict(Browser.WebDriver.CurrentWindowHandle); //add opening window of new tab
        }
        public override void DuplicateTab()
        {
            NewTab(Browser.CurrentUrl);
        }
        public override void CloseWindow()
        {
            Browser.Close();
        }
        public override void CloseTab()
        {
            //if there's only one tab then after closing the tab the browser closes.
            if (Browser.WebDriver.WindowHandles.Count == 1)
            {
                RemoveWindowHandleFromDict(Browser.WebDriver.CurrentWindowHandle);
                Browser.WebDriver.Close();
            }
            else
            {
                RemoveWindowHandleFromDict(Browser.WebDriver.CurrentWindowHandle);

                Browser.WebDriver.Close();

                SeleniumWindowHandle = Browser.WebDriver.WindowHandles[0];
                Browser.WebDriver.SwitchTo().Window(SeleniumWindowHandle);
            }
        }
        public override void CloseOtherTabs()
        {
            if (Browser.WebDriver.WindowHandles.Count == 1)
                return;

            var currentTab = Browser.WebDriver.CurrentWindowHandle;

            foreach (var window in Browser.WebDriver.WindowHandles)
            {
                if (window == currentTab)
                    continue;

                Browser.WebDriver.SwitchTo().Window(window);

                RemoveWindowHandleFromDict(Browser.WebDriver.CurrentWindowHandle);

                Browser.WebDriver.Close();
            }

            SeleniumWindowHandle = currentTab;
            Browser.WebDriver.SwitchTo().Window(SeleniumWindowHandle);
        }
        public override BrowserTabDetails GetTabDetails()
        {
            return new BrowserTabDetails
            {
                TabId = Browser.WebDriver.CurrentWindowHandle,
                Title = Browser.WebDriver.Title,
                URL = Browser.WebDriver.Url,
                Domain = Browser.WebDriver.Url.GetHostAddress()
            };
        }
        public override BrowserType BrowserType { get; }
        public override bool IsAttachable()
        {
            return false;
        }
        public override bool IsDocumentFrame(IntPtr hWnd)
        {
            return "Chrome_RenderWidgetHostHWND".Equals(Accessibility.WinAPI.GetWindowClassW(hWnd));
        }
        public override bool IsBrowserWindow(IntPtr hWnd)
        {
            return IsBrowserWindowClass(Accessibility.WinAPI.GetWindowClassW(hWnd));
        }
        public override IHtmlElement SelectAt(int x, int y)
        {
            return SelectCurrent();
        }
        public override void AttachTo(IntPtr hWnd, string title, string url)
        {
            if (mIsDisposed) return;
            Browser.AttachTo(hWnd, title, url);

            Browser.BrowserReady += RaiseBrowserReady;

            SeleniumWindowHandle = Browser.WebDriver.CurrentWindowHandle;

            WindowHandle = Browser.MainWindowHandle;

            BrowserProcess.EnableRaisingEvents = true;
            BrowserProcess.Exited += BrowserSelenium_Exited;
        }

        public override void BeginSelection(SelectionMode mode)
        {
            base.BeginSelection(mode);

            bool scriptsInjected = false;

            mContinueSelection = true;

            if (this is EdgeAdapterSelenium edge && edge.IeModeEnabled)
                scriptsInjected = CheckIfScriptsAreInjected(mode);

            if (!scriptsInjected)
                InjectScripts(mode);

            mContinueSelection = true;
            mBrowserSelectionEnded = false;
            mSelectedElement = null;
            mLocatedElement = null;

            Task.Factory.StartNew(() =>
            {
                while (mContinueSelection)
                {
                    lock (mSelectionLock)
                        if (mContinueSelection)
                            UpdateCurrentSeleniumElement();
                    Thread.Sleep(IsEdgeIEMode ? 200 : 50);
                }
            });
        }

        public override void InjectToFreeze()
        { }

        /// <summary>
        /// Injects a custom Javascript script into the browser's main Document.
        /// </summary>
        /// <param name="javascript">Javascript code to be injected</param>
        /// <returns>The evaluated result of the Javascript code. Null if not specified otherwise.</returns>
        public object InjectJavaScript(string javascript)
        {
            if (string.IsNullOrWhiteSpace(javascript))
                throw new ArgumentException("javascript");
            
            return Browser.SeleniumDocument.InjectScript(javascript);
        }

        private void UpdateCurrentSeleniumElement()
        {
            if (IsEdgeIEMode)
            {
                var currentSelectedJson = Browser.WebDriverWrapper.Execute((driver) => {

                    IJavaScriptExecutor js = (IJavaScriptExecutor)driver.WebDriver;

                    return js.ExecuteScript("return window.$belvenex_current_selected;") as IDictionary<string, object>;
                }, "");

                if (currentSelectedJson != null)
                {

                    mSelectedElement = currentSelectedJson["element"] as IWebElement;
                    mSelectedElementPath = (string)currentSelectedJson["elemPath"];
                    mBrowserSelectionEnded = (bool)currentSelectedJson["endSelection"];
                }

            }
            else
            {
                Browser.WebDriverWrapper.Execute((driver) => {

                    IJavaScriptExecutor js = (IJavaScriptExecutor)driver.WebDriver;

                    var currentSelected = js.ExecuteScript("return top.localStorage.getItem('belvenexSelected');");

                    Dictionary<string, object> obj = null;

                    try
                    {
                        obj = JsonConvert.DeserializeObject<Dictionary<string, object>>(currentSelected.ToString());
                    }
                    catch
                    {
                        //nothing selected yet
                    }

                    if (obj != null)
                    {
                        mBrowserSelectionEnded = true;
                        mLocatedElement = new LocatedElement(obj);
                    }

                }, "");
            }

            if(mBrowserSelectionEnded)
            {
                mContinueSelection = false;
                RaiseBrowserElementSelectionEndedEvent();
            }
        }

        private bool CheckIfElementExists(SeleniumElement element, By by) {

            try
            {
                var el = element.FindElements(by, element.FramePath);

                if (el == null || el.Count == 0)
                    return false;

                return true;
            }
            catch (Exception)
            {                
                return false;
            }
        }

        private bool CheckIfScriptsAreInjected(SelectionMode mode)
        {
            return CheckIfElementExists(Browser.SeleniumDocument, By.Id("belvenex-script"));
        }

        private void InjectHighlightFrame(SelectionMode mode, SeleniumElement element)
        {
            var el = element.FindElement(By.Id("belvenex-selector"));

            if (el != null)
                return;

            var script = @"
                        var body = document.getElementsByTagName('body')[0];
                        var div = document.createElement('div');
                        div.setAttribute('id', 'belvenex-selector');
                        div.setAttribute('style', 'position: absolute;z-index: 99999;pointer-events: none;outline: 2px solid blue !important;')
                        body.appendChild(div);";

            element.InjectScript(script);
        } 

        private void InjectScripts(SelectionMode mode)
        {
            InjectScriptsInMainDocument(mode);

            if (IsEdgeIEMode)
                InjectScriptsInFrames(mode);            
        }

        private void InjectScriptsInFrames(SelectionMode mode)
        {
            var frames = FindAllFrames();
            //keep track of the injected frames to remove the js later on.
            mInjectedFrames = frames;

            foreach (var frame in frames)
            {
                if(frame.SeleniumDocument != null)
                    InjectScriptsInFrame(mode, frame);    
            }
        }

        private List<HtmlFrame> FindAllFrames(HtmlFrame rootFrame = null)
        {
            var allFrames = new List<HtmlFrame>();

            var frames = rootFrame == null ? Browser.SeleniumDocument.GetFrameElements() : rootFrame.SeleniumDocument.GetFrameElements();
            var htmlElements = frames
                .Where(f => f.Size.Width != 0 && f.Size.Height != 0)
                .Select(s => new HtmlElement(s)).ToList();

            var htmlFrames = HtmlElement.CreateFrameElementsBulk(htmlElements);
            allFrames.AddRange(htmlFrames);

            return allFrames;
        }

        private void InjectScriptsInMainDocument(SelectionMode mode)
        {
            if (this is EdgeAdapterSelenium edge && edge.IeModeEnabled)
            {
                InjectHighlightFrame(mode, Browser.SeleniumDocument);
                InjectJs(mode, Browser.SeleniumDocument, true);
            }
            else
            {
                InjectJavaScript($"top.localStorage.setItem('belvenexSelected', undefined);top.postMessage({{action:\"belvenex-enable-selection\", mode: \"{mode}\"}});");
            }
        }

        private void InjectScriptsInFrame(SelectionMode mode, HtmlFrame frame)
        {
            InjectHighlightFrame(mode, frame.SeleniumDocument);
            InjectJs(mode, frame.SeleniumDocument, false);
        }

        private void InjectJs(SelectionMode mode, SeleniumElement rootElement, Boolean mainPage)
        {
            var shouldInject = CheckIfElementExists(rootElement, By.Id("belvenex-script"));

            if (shouldInject)
                return;

            var init = mainPage 
                ? @"
                        window.$belvenex_original_path = '';
                        window.$belvenex_current_selected = {
                            element: null,
                            elemPath: '',
                            endSelection: false
                        };"
                : $@"                   
                    window.$belvenex_original_path = '{rootElement.FramePath}';
                    window.$belvenex_current_selected = getRootElement().$belvenex_current_selected;
                    window.$belvenex_current_selected.elemPath = window.$belvenex_original_path;";

            var script = init + @"
                    var $belvenexCtrlKeyDown = undefined;

                    function getRootElement() {
                        var currentParent = window;
                        var nextParent = window.parent;

                        while(nextParent != currentParent) {
	                        currentParent = nextParent;
	                        nextParent = nextParent.parent;
                        }

                        return nextParent;
                    }

                    function $onBlur(e) {
                        if (typeof $belvenexSelectListChanged !== 'undefined')
                            e.target.removeEventListener('change', $belvenexSelectListChanged);

                        e.target.removeEventListener('blur', $onBlur);
                    }

                    function $belvenexPreventClick(event) {
                        var $target = event.target;

                        if((window.chrome && !event.ctrlKey) || (!window.chrome && !$belvenexCtrlKeyDown)) {
                            event.preventDefault();
                            event.stopPropagation();
                            event.stopImmediatePropagation();

                            let endSelection = getRootElement().$belvenex_current_selected.endSelection;
                            
                            if(endSelection)
                                return;

                            getRootElement().$belvenex_current_selected.endSelection = true;
                        } 
                        else {
                            if($target.tagName === 'SELECT') {
                                $belvenexCtrlKeyDown = false;
                                $target.addEventListener('change', $belvenexSelectListChanged);   
                             
                                $target.addEventListener('blur', $onBlur);                       
                            }
                        }
                    }

                    function $belvenexMouseLeave(event) {
                        var $target = event.target;

                        var $mode = '" + mode + @"';

                        if($mode == 'Tables' && $target.tagName != 'TABLE') {
                            $target = $findParentBySelector($target, 'table');
                        }
                        else if($mode == 'Checkboxes' && ($target.tagName != 'INPUT' || ($target.tagName == 'INPUT' && $target.getAttribute('type') != 'checkbox'))) {
                            $target = $findParentBySelector($target, 'input[type^=checkbox]');
                        }
                        else if ($mode == 'ListItems' && $target.tagName != 'SELECT') {
                            $target = $findParentBySelector($target, 'select');
                        }
                        else if ($mode == 'MenuItems' && ($target.tagName != 'NAV' && $target.tagName != 'DIV')) {
                            let menu = $findParentBySelector($target, 'nav');

                            if (!menu) {
                                menu = $findParentBySelector($target, 'div');
                            }

                            if ($belvenexValidateMenu(menu)) {
                                $target = menu;
                            }
                            else {
                                $target = null;
                            }
                        }
                       
                        if(!$target) return;       
                        
                        var $targetOffset = $target.getBoundingClientRect();
                        var selector = document.getElementById('belvenex-selector');
                      
                        if(selector && $targetOffset.left + window.pageXOffset + 'px' === selector.style.left && $targetOffset.top + window.pageYOffset + 'px' === selector.style.top) {
                            selector.style.width = 0 + 'px';
                            selector.style.height = 0 + 'px';
                        }
                    }

                    function $belvenexValidateMenu(menu) {
                        if (!menu || !menu.children) {
                            return false;
                        }

                        let isValid = false;
                        let validChildrenTypes = ['A','UL','OL'];

                        if(menu.tagName === 'NAV') {
                            validChildrenTypes.push('DIV');
                        }
                        
                        for (let i = 0; i < menu.children.length; i++) {
                            if (validChildrenTypes.indexOf(menu.children[i].tagName) > -1) {
                                isValid = true;
                
                            }
                        }

                        return isValid;
                    }

                    function $belvenexSelectListChanged(event) {
                        var $target = event.target;

                        window.$belvenex_current_selected.element = $target.querySelector('option[value=""' + $target.value + '""]');
                        window.$belvenex_current_selected.elemPath = window.$belvenex_original_path;

                        if (typeof $belvenexSelectListChanged !== 'undefined')
                            $target.removeEventListener('change', $belvenexSelectListChanged);
                    }

                    function $belvenexMouseMoveHandler(event) {
                        var $target=event.target;
                        var $mode='" + mode + @"';

                        if($mode=='Tables' && $target.tagName != 'TABLE') {
                            $target = $findParentBySelector($target, 'table');
                        }
                        else if($mode == 'Checkboxes' && ($target.tagName != 'INPUT' || ($target.tagName == 'INPUT' && $target.getAttribute('type') != 'checkbox'))) {
                            $target = $findParentBySelector($target, 'input[type^=checkbox]');
                        }
                        else if ($mode == 'ListItems' && $target.tagName != 'SELECT') {
                            $target = $findParentBySelector($target, 'select');
                        }
                        else if ($mode == 'MenuItems' && ($target.tagName != 'NAV' && $target.tagName != 'DIV')) {
                            let menu = $findParentBySelector($target, 'nav');

                            if (!menu) {
                                menu = $findParentBySelector($target, 'div');
                            }

                            if ($belvenexValidateMenu(menu)) {
                                $target = menu;
                            }
                            else {
                                $target = null;
                            }
                        }
                        if(!$target) return;

                        if (!window.$belvenex_current_selected.endSelection)
                        {
                            window.$belvenex_current_selected.element = $target;
                            window.$belvenex_current_selected.elemPath = window.$belvenex_original_path;
                        }
                 
                        $target.addEventListener('mouseout',$belvenexMouseLeave);
                    
                        var selector = document.getElementById('belvenex-selector');

                        var $targetOffset = $target.getBoundingClientRect();
                        
                        if (selector) {
                            selector.style.left = window.pageXOffset + $targetOffset.left + 'px';
                            selector.style.top = window.pageYOffset + $targetOffset.top + 'px';
                            selector.style.width = $targetOffset.width + 'px';
                            selector.style.height = $targetOffset.height + 'px';
                        }
                    }

                    function $collectionHas(a, b) { 
                        for(var i = 0, len = a.length; i < len; i ++) {
                            if(a[i] == b) return true;
                        }

                        return false;
                    }
                    
                    function $findParentBySelector(elm, selector) {
                        var all = document.querySelectorAll(selector);
                        var cur = elm.parentNode;

                        while(cur && !$collectionHas(all, cur)) { 
                            cur = cur.parentNode; 
                        }
                        
                        return cur;
                    }

                    function $belvenexKeyEventHandler(e, isDown) {
                        if (e.keyCode === 17) {
                            $belvenexCtrlKeyDown = e.type === 'keydown';
                        }
                    }
                    
                    document.addEventListener('keydown', $belvenexKeyEventHandler, true);
                    document.addEventListener('keyup', $belvenexKeyEventHandler, true);
                    document.addEventListener('mousemove', $belvenexMouseMoveHandler);
                    document.addEventListener('click', $belvenexPreventClick, true);";

            script = script.Replace(Environment.NewLine, " ");
            script = script.Replace("'", "\\'");

            var insertScript = $@"
                var body = document.getElementsByTagName('body')[0];
                var script = document.createElement('script');
                script.setAttribute('id', 'belvenex-script');
                script.innerHTML = '{script}';
                body.appendChild(script);
            ";

            rootElement.InjectScript(insertScript);
        }

        public void RemoveJs()
        {
            try {
                if (IsEdgeIEMode)
                {
                    RemoveHighlightFrameFromMainDocument();
                    RemoveHighlightFrameFromFrames();
                    RemoveJsFromMainDocument();
                    RemoveJsFromFrames();
                }
                else
                {
                    InjectJavaScript("top.localStorage.setItem('belvenexSelected', undefined);top.postMessage({action:\"belvenex-disable-selection\"});");
                }
            }
            catch { }
        }

        private void RemoveHighlightFrameFromFrames()
        {
            if (mInjectedFrames == null || mInjectedFrames.Count == 0)
                return;

            foreach (var frame in mInjectedFrames)
            {
                if (frame.SeleniumDocument != null)
                    RemoveHighlightFrame(frame.SeleniumDocument);
            }
        }

        private void RemoveHighlightFrameFromMainDocument()
        {
            RemoveHighlightFrame(Browser.SeleniumDocument);
        }

        private void RemoveJsFromFrames()
        {
            if (mInjectedFrames == null || mInjectedFrames.Count == 0)
                return;

            foreach (var frame in mInjectedFrames)
            {
                if (frame.SeleniumDocument != null)
                    RemoveJsFromElement(frame.SeleniumDocument);
            }
        }

        private void RemoveJsFromMainDocument()
        {
            RemoveJsFromElement(Browser.SeleniumDocument);
        }

        private void RemoveHighlightFrame(SeleniumElement el)
        {
            var highlightFrame = el.FindElement(By.Id("belvenex-selector"));

            if (highlightFrame == null)
                return;

            var removeScript = $@"
                    { RemoveByIdScript("belvenex-selector")}
                 ";

            highlightFrame.InjectScript(removeScript);
        }

        private void RemoveJsFromElement(SeleniumElement el)
        {
            var scriptElement = el.FindElement(By.Id("belvenex-script"));

            if (scriptElement == null)
                return;

            var removeScript = $@"
                    if (typeof $belvenexMouseMoveHandler !== 'undefined')
                        document.removeEventListener('mousemove', $belvenexMouseMoveHandler);
                  
                    if (typeof $belvenexPreventClick !== 'undefined')
                        document.removeEventListener('click', $belvenexPreventClick, true);

                    if (typeof $belvenexKeyEventHandler !== 'undefined') {{
                        document.removeEventListener('keyup', $belvenexKeyEventHandler, true);
                        document.removeEventListener('keydown', $belvenexKeyEventHandler, true);
                    }}

                    { RemoveByIdScript("belvenex-script")}
                 ";

            scriptElement.InjectScript(removeScript);
        }

        protected virtual string RemoveByIdScript(string id)
        {
            return $@"
                    var $removeTarget = document.getElementById('{id}');
                    if ($removeTarget) {{
                        $removeTarget.parentNode.removeChild($removeTarget);
                    }}";
        }

        public override LocatedElement EndSelection()
        {
            lock (mSelectionLock) // the selection loop has ended its pass and makes no other
                mContinueSelection = false;

            if (this is EdgeAdapterSelenium edge && edge.IeModeEnabled)
            {
                UpdateCurrentSeleniumElement();

                var el = SelectCurrent();

                mLocatedElement = el != null
                    ? new LocatedElement(el, mSelectedElementPath)
                    : null;

                RemoveJs();
            }

            mContinueSelection = false;
            return mLocatedElement;
        }

        static int GetParentProcess(int id)
        {
            int parentPid = 0;

            using (ManagementObject mo = new ManagementObject($"win32_process.handle='{id}'"))
            {
                mo.Get();
                parentPid = Convert.ToInt32(mo["ParentProcessId"]);
            }

            return parentPid;
        }

        private void RaiseBrowserElementSelectionEndedEvent()
        {
            BrowserElementSelectionEnded?.Invoke(this);
        }

        protected void AddWindowHandleToDict(string handle)
        {
            try
            {
                int index = 0;

                if (Browser.WindowHandleToTabIndexDict.Any())
                    index = Browser.WindowHandleToTabIndexDict.Last().Value;

                Browser.WindowHandleToTabIndexDict.Add(handle, index + 1);

                if (Browser is EdgeBrowserSelenium edgeBrowser && edgeBrowser.IeModeEnabled)
                    Browser.UpdateWindowHandlesInBrowserDataFile();
            }
            catch (Exception)
            { }
        }

        protected void RemoveWindowHandleFromDict(string handle)
        {
            try
            {
                if (Browser.WindowHandleToTabIndexDict.Any())
                {
                    var index = Browser.WindowHandleToTabIndexDict[handle];
                    var indexes = new Dictionary<string, int>(Browser.WindowHandleToTabIndexDict);

                    foreach (var pair in indexes)
                    {
                        Browser.WindowHandleToTabIndexDict[pair.Key] = pair.Value > index ? pair.Value - 1 : pair.Value;
                    }

                    indexes.Clear();

                    Browser.WindowHandleToTabIndexDict.Remove(handle);

                    if (Browser is EdgeBrowserSelenium edgeBrowser && edgeBrowser.IeModeEnabled)
                        Browser.UpdateWindowHandlesInBrowserDataFile();
                }
            }
            catch (Exception)
            { }
        }

        private void RemoveDriverDataFile()
        {
            var file = Path.Combine(BrowserSelenium.GetWebDriverDirectory(), $"WebDriverData_{WindowHandle}.data");
            byte count = 5;

            while (count > 0)
            {
                try
                {
                    if (File.Exists(file))
                        File.Delete(file);
                }
                catch
                {
                    count--;
                    Thread.Sleep(200);
                    continue;
                }

                return;
            }
        }

        private void ReleaseUnmanagedResources()
        {
            int driverProcessId = 0;

            if (Browser is EdgeBrowserSelenium edgeBrowser)
                driverProcessId = edgeBrowser.mDriverProcessId;

            Browser?.Dispose();
            Browser = null;

            RemoveDriverDataFile();

            if (this is EdgeAdapterSelenium edge)
                edge.CleanupEdgeTempFiles(driverProcessId);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (mIsDisposed) return;

            mIsDisposed = true;
            lock (mSelectionLock)
                mContinueSelection = false;
            Browser.BrowserReady -= RaiseBrowserReady;
           
            if(BrowserProcess != null)
                BrowserProcess.Exited -= BrowserSelenium_Exited;

            ReleaseUnmanagedResources();
        }

        ~SeleniumAdapter()
        {
            Dispose(false);
        }

        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
