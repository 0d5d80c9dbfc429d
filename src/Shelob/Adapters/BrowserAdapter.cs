using System;
using System.Collections.Generic;
using System.Windows;

namespace BelveNex.Plugins.Dissection.Shelob.Adapters
{
    /// <summary>
    /// Encapsultes the browser-dependant automation protocol.
    /// </summary>
    public abstract class BrowserAdapter : IDisposable
    {
        #region Constants
        /// <summary>
        /// Gets a collection of properties that can be used to find elements in an HTML document.
        /// </summary>
        public static readonly string[] SupportedProperties = new[] { AttributeId, AttributeName, AttributeValue, AttributeType, AttributeChecked };

        internal const string AttributeId = "id";
        internal const string AttributeName = "name";
        internal const string AttributeValue = "value";
        internal const string AttributeType = "type";
        internal const string AttributeChecked = "checked";

        private static readonly string[] Empty = new string[0];
        private static readonly string[] BooleanValues = new[] { bool.TrueString.ToLower(), bool.FalseString.ToLower() };


        #endregion

        #region Static
        /// <summary>
        /// Gets a collection of supported browsers.
        /// </summary>
        public static readonly IList<BrowserType> SupportedBrowsers = new List<BrowserType> { BrowserType.DefaultBrowser, BrowserType.InternetExplorer, BrowserType.Firefox, BrowserType.Chrome, BrowserType.Safari };

        /// <summary>
        /// Gets a collection of browser registry locations
        /// </summary>
        public static readonly Dictionary<BrowserType, string> BrowserRegistryLocation = new Dictionary<BrowserType, string>
                                                                                             {
                                                                                                 { BrowserType.InternetExplorer, "IEXPLORE.EXE" },
                                                                                                 { BrowserType.Firefox, "firefox.exe" },
                                                                                                 { BrowserType.Chrome, "chrome.exe" },
                                                                                                 { BrowserType.Edge, "msedge.exe" },
                                                                                                 { BrowserType.Safari, "Safari.exe" },
																							     { BrowserType.Opera, "opera.exe" },
                                                                                             };

        /// <summary>
        /// Gets a collection of browser process names
        /// </summary>
        public static readonly Dictionary<BrowserType, string> BrowserProcessNames = new Dictionary<BrowserType, string>
                                                                                         {
                                                                                             { BrowserType.InternetExplorer, "iexplore" },
                                                                                             { BrowserType.Edge, "msedge" },
                                                                                             { BrowserType.Firefox, "firefox" },
                                                                                             { BrowserType.Chrome, "chrome" },
                                                                                             { BrowserType.Safari, "safari" },
                                                                                             { BrowserType.Opera, "opera" },
                                                                                         };

        public static BrowserType BrowsersSupportedAutomation = BrowserType.InternetExplorer | BrowserType.Firefox;

        /// <summary>
        /// Returns true if the give browser type supports automation.
        /// </summary>
        /// <param name="type">The browser type.</param>
        /// <returns>True if the browser type given supports automation.</returns>
        public static bool SupportsAutomation(BrowserType type)
        {
            return BrowsersSupportedAutomation.HasFlag(type);
        }

        /// <summary>
        /// Gets the window class name for windows of the given browser type.
        /// </summary>
        /// <param name="type">The browser type.</param>
        /// <returns>The window class.</returns>
        public static string GetWindowClass(BrowserType type)
        {
            switch (type)
            {
                case BrowserType.InternetExplorer:
                    return "IEFrame";
                case BrowserType.Firefox:
                    return FirefoxAdapter.GetWindowClass();
                default:
                    throw new ActivityException(BrowserError.BrowserUnsupported, Resources.Plugins.Web.R.ErrorBrowserUnsupported);
            }
        }

        /// <summary>
        /// Gets the executable path of the given browser type from the registry.
        /// </summary>
        /// <param name="type">The browser type.</param>
        /// <returns>The path of the browser executable.</returns>
        public static string GetBrowserPath(BrowserType type)
        {
            if (!BrowserRegistryLocation.ContainsKey(type))
                throw new ActivityException(BrowserError.BrowserUnsupported, Resources.Plugins.Web.R.ErrorBrowserUnsupported);

            try
            {

                const string RegKeyFormat = @"{0}\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\{1}";
                var path = Microsoft.Win32.Registry.GetValue(string.Format(RegKeyFormat, "HKEY_LOCAL_MACHINE", BrowserRegistryLocation[type]), null, null) as string;
                if (path == null)
                {
                    path = Microsoft.Win32.Registry.GetValue(string.Format(RegKeyFormat, "HKEY_CURRENT_USER", BrowserRegistryLocation[type]), null, null) as string;
                }

                if (path == null)
                    throw new ActivityException(BrowserError.BrowserNotFound, Resources.Plugins.Web.R.ErrorBrowserNotFound);

                return path;
            }
            catch
            {
                throw new ActivityException(BrowserError.BrowserNotFound, Resources.Plugins.Web.R.ErrorBrowserNotFound);
            }
        }

        //Returns true if the browser type is installed on the system. false, otherwise
        public static bool IsBrowserInstalled(BrowserType browserType)
        {
            try
            {
                using (Microsoft.Win32.RegistryKey browserApp = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + BrowserAdapter.BrowserRegistryLocation[browserType]))
                {
                    return (browserApp != null) && !string.IsNullOrWhiteSpace(browserApp.GetValue("", null).ToString());
                }
            }
            catch
            {
            } //Eat the exception.

            return false;
        }

        /// <summary>
        /// Returns the friendly name for the given browser type.
        /// </summary>
        /// <param name="type">The browser type.</param>
        /// <returns>The friendly name.</returns>
        public static string GetName(BrowserType type)
        {
            switch (type)
            {
                case BrowserType.InternetExplorer:
                    return Resources.Plugins.Web.R.BrowserIe;
                case BrowserType.Edge:
                    return Resources.Plugins.Web.R.BrowserEdge;
                case BrowserType.Firefox:
                    return Resources.Plugins.Web.R.BrowserFirefox;
                case BrowserType.Chrome:
                    return Resources.Plugins.Web.R.BrowserChrome;
                case BrowserType.Safari:
                    return Resources.Plugins.Web.R.BrowserSafari;
                case BrowserType.Opera:
                    return Resources.Plugins.Web.R.BrowserOpera;
                case BrowserType.DefaultBrowser:
                    return Resources.Plugins.Web.R.BrowserDefault;
                default:
                    throw new ActivityException(BrowserError.BrowserUnsupported, Resources.Plugins.Web.R.ErrorBrowserUnsupported);
            }
        }

        public static List<string> GetTypedUrls()
        {
            var urls = new List<string>();
            using (var browserUrlHistory = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs"))
            if (browserUrlHistory != null)
            {
                foreach (var valueName in browserUrlHistory.GetValueNames())
                {
                    var value = browserUrlHistory.GetValue(valueName) as string;
                    if (value != null)
                        urls.Add(value);
                }
            }
            return urls;
        }

        public static bool IsBrowserWindow(string windowClass)
        {
            switch (windowClass)
            {
                case "IEFrame":
                    return true;
                case FirefoxAdapter.OUTER_WINDOW_CLASS:
                    return true;
                case Firefox4Adapter.OUTER_WINDOW_CLASS:
                    return true;
                default:
                    return false;
            }
        }

        public static bool CanAttach(IntPtr hwnd)
        {
            string windowClass;
            try
            {
                windowClass = Accessibility.WinAPI.GetWindowClassW(hwnd);
            }
            catch
            {
                return false;
            }

            switch (windowClass)
            {
                case "IEFrame":
                    return true;
                case FirefoxAdapter.OUTER_WINDOW_CLASS:
                    return true;
                case Firefox4Adapter.OUTER_WINDOW_CLASS:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Creates a browser adapter for the browser window represented by the given window handle.
        /// </summary>
        /// <param name="hwnd">The window handle of a browser window.</param>
        /// <returns>A browser adapter or null if the adapter type could not be determined.</returns>
        public static BrowserAdapter Create(IntPtr hwnd)
        {
            string windowClass;
            try
            {
                windowClass = Accessibility.WinAPI.GetWindowClassW(hwnd);
            }
            catch
            {
                throw new ActivityException(BrowserError.WindowNotFound, Resources.Plugins.Web.R.ErrorBrowserWindowNotFound);
            }

            BrowserAdapter adapter;
            switch (windowClass)
            {
                case "IEFrame":
                    adapter = new IeAdapter();
                    break;
                case FirefoxAdapter.OUTER_WINDOW_CLASS:
                    adapter = FirefoxAdapter.Create();
                    break;
                case Firefox4Adapter.OUTER_WINDOW_CLASS:
                    adapter = new Firefox4Adapter();
                    break;
                default:
                    throw new ActivityException(BrowserError.BrowserUnsupported, Resources.Plugins.Web.R.ErrorBrowserUnsupported);
            }

            if (adapter.BrowserType != BrowserType.Chrome) //Provide a way to use Chrome in Freeze
                adapter.AttachTo(hwnd, null, null);

            return adapter;
        }


        /// <summary>
        /// Creates a browser adapter for the given browser type.
        /// </summary>
        /// <param name="type">The browser type.</param>
        /// <returns>A browser adapter for the browser type.</returns>
        public static BrowserAdapter Create(BrowserType type)
        {
            switch (type)
            {
                case BrowserType.InternetExplorer:
                    return new IeAdapter();
                case BrowserType.Firefox:
                    return FirefoxAdapter.Create();
                default:
                    throw new ActivityException(BrowserError.BrowserUnsupported, Resources.Plugins.Web.R.ErrorBrowserUnsupported);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the window handle of the browser window. 
        /// </summary>
        public IntPtr WindowHandle { get; set; }

        /// <summary>
        /// Gets or sets the current selection mode.
        /// </summary>
        protected SelectionMode CurrentSelectionMode { get; set; }

        public abstract string Source { get; }
        public abstract bool IsReady { get; }
        public abstract bool IsValid { get; }
        public abstract string CurrentUrl { get; }
        public abstract BrowserType BrowserType { get; }
        #endregion

        #region Methods
        public abstract void Open(string userProfile = null, string sessionName = null, string[] extensions = null);

        public abstract void NavigateTo(string url);
        public abstract void NavigateForward();
        public abstract void Back();
        public abstract void Refresh();
        public abstract void SwitchTab(SwitchTabByEnum type, string value);
        public abstract void NewTab(string url = "");
        public abstract void DuplicateTab();
        public abstract void CloseWindow();
        public abstract void CloseTab();
        public abstract void CloseOtherTabs();

        public abstract Cores.Selenium.Utils.BrowserTabDetails GetTabDetails();
        public void BringToFront()
        {
            Accessibility.WinAPI.SetForegroundWindow(WindowHandle);
        }

        public abstract bool IsAttachable();
        public abstract void AttachTo(IntPtr hWnd, string title, string url);
        public abstract bool IsDocumentFrame(IntPtr hWnd);
        public abstract bool IsBrowserWindow(IntPtr hWnd);

        public abstract IHtmlElement[] FindElements(string path, string id, string name, string tag, IEnumerable<HtmlAttribute> attributes, string contents);

        #region selection
        /// <summary>
        /// Begins the selection of an HTML element.
        /// </summary>
        /// <remarks>
        /// Once the selection has begun it is no longer possible to interact with
        /// the document. Further calls to other methods will fail until the selection is completed.
        /// </remarks>
        public virtual void BeginSelection(SelectionMode mode)
        {
            CurrentSelectionMode = mode;
        }

        /// <summary>
        /// Selects an HTML element within the given browser at the defined coordinates.
        /// </summary>
        /// <param name="x">The x-coordinate of the selection point.</param>
        /// <param name="y">The y-coordinate of the selection point.</param>
        /// <returns>The selected HTML element or null if an error occurs.</returns>
        public abstract IHtmlElement SelectAt(Int32 x, Int32 y);

        /// <summary>
        /// Ends the HTML element selection.
        /// </summary>
        /// <returns>The selected HTML element and a path string which may be used to locate it within the web page.</returns>
        public abstract LocatedElement EndSelection();


        public virtual string GetDefaultAttribute(LocatedElement locatedElement)
        {
            IHtmlElement element = locatedElement.Element;
            if (element is IHtmlInput)
            {
                IHtmlInput inputElement = (IHtmlInput)element;
                if (inputElement.InputType == HtmlInputType.Checkbox || inputElement.InputType == HtmlInputType.RadioButton)
                    return AttributeChecked;
                else
                    return AttributeValue;
            }
            else if (element.ElementType == HtmlElementType.Select || element.ElementType == HtmlElementType.TextArea)
                return AttributeValue;

            return string.Empty;
        }

        public string[] GetAttributeValues(IHtmlElement element)
        {
            if (element is IHtmlInput)
            {
                IHtmlInput inputElement = (IHtmlInput)element;
                if (inputElement.InputType == HtmlInputType.Checkbox || inputElement.InputType == HtmlInputType.RadioButton)
                    return BooleanValues;
            }

            return Empty;
        }


        public event DocumentLoadedHandler DocumentLoaded;

        protected void RaiseDocumentLoadedEvent()
        {
            if (DocumentLoaded != null)
                DocumentLoaded(this);
        }

        public event EventHandler BrowserWindowClosed;
        protected void RaiseBrowserWindowClosed()
        {
            if (this.BrowserWindowClosed != null)
                BrowserWindowClosed(this, null);
        }
        #endregion


        #endregion

        public abstract void Dispose();

        public abstract void InjectToFreeze();
    }

}
