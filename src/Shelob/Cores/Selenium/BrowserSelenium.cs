using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using BelveNex.Plugins.Utilities;
using Newtonsoft.Json;
using OpenQA.Selenium;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium
{
    /// <summary>
    /// A browser driven through a WebDriver: the base of the Chrome, Edge and Firefox cores, which create its sessions.
    /// </summary>
    public abstract class BrowserSelenium : IBrowser
    {
        /// <summary>
        /// The environment variable naming the folder that holds the WebDriver executables and the session data files.
        /// </summary>
        public const string WebDriverDirectorySetting = "BELVENEX_WEBDRIVER_DIRECTORY";

        protected BrowserType mBrowserType;
        protected string mWebDriverServiceUrl;
        public int mDriverProcessId;

        private string mProfileCopyDirectory;

        protected BrowserSelenium()
        {
        }

        public event BrowserReadyHandler BrowserReady;

        protected string UserProfileDirectory { get; set; }
        protected string ProfileTempPath { get; set; }
        protected string[] Extensions { get; private set; } = new string[0];

        public SeleniumDriverWrapper WebDriverWrapper { get; private set; }
        public IWebDriver WebDriver => WebDriverWrapper.WebDriver;
        public SeleniumElement SeleniumDocument => WebDriverWrapper.GetDocumentElement();
        public IHtmlDocument Document => new HtmlDocument(SeleniumDocument, WebDriverWrapper);
        public string Source => WebDriver.PageSource;
        public string CurrentUrl => WebDriver.Url;

        /// <summary>
        /// Gets the browser's main process, the one the WebDriver started.
        /// </summary>
        public Process CurrentProcess { get; private set; }

        /// <summary>
        /// Gets the handle of the top-level browser window (the driver's process id where the browser has none); it names the session data file.
        /// </summary>
        public IntPtr MainWindowHandle { get; private set; }

        /// <summary>
        /// Maps each window handle of the WebDriver to the 1-based index of its tab, in the order the tabs were opened.
        /// </summary>
        public Dictionary<string, int> WindowHandleToTabIndexDict { get; private set; } = new Dictionary<string, int>();

        protected abstract SeleniumDriverWrapper CreateSession(string userProfile = null);
        protected abstract SeleniumDriverWrapper CreateRemoteSession(string serviceUrl, string sessionId);
        protected abstract bool IsProfileLocked();

        /// <summary>
        /// Starts the browser in a new WebDriver session and keeps what a later attach needs in the session data file.
        /// </summary>
        public void Open(string userProfile, string sessionName, string[] extensions)
        {
            Extensions = extensions ?? new string[0];
            WebDriverWrapper = CreateSession(userProfile);
            CurrentProcess = GetChildProcess(mDriverProcessId);
            MainWindowHandle = CurrentProcess?.MainWindowHandle ?? IntPtr.Zero;
            if (MainWindowHandle == IntPtr.Zero) // no window handle (as under Mono): the driver's process id names the session
                MainWindowHandle = new IntPtr(mDriverProcessId);
            UpdateWindowHandlesInBrowserDataFile();
        }

        /// <summary>
        /// Joins the WebDriver session of a browser that was opened earlier, found by its window handle,
        /// and switches to the tab whose title and URL match those given (when given).
        /// </summary>
        public void AttachTo(IntPtr hWnd, string title, string url)
        {
            var data = ReadBrowserDataFile(hWnd) ?? throw new ActivityException(BrowserError.WindowNotFound, Resources.Plugins.Web.R.ErrorBrowserWindowNotFound);
            mWebDriverServiceUrl = data.ServiceUrl;
            mDriverProcessId = data.DriverProcessId;
            WebDriverWrapper = CreateRemoteSession(data.ServiceUrl, data.SessionId);
            WindowHandleToTabIndexDict = data.WindowHandles;
            MainWindowHandle = hWnd;
            CurrentProcess = GetChildProcess(mDriverProcessId);

            if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(url))
                return;

            foreach (var window in WebDriver.WindowHandles)
            {
                WebDriver.SwitchTo().Window(window);
                if ((string.IsNullOrEmpty(title) || WebDriver.Title.Contains(title))
                    && (string.IsNullOrEmpty(url) || url.Equals(WebDriver.Url, StringComparison.OrdinalIgnoreCase)))
                    return;
            }
            throw new ActivityException(BrowserError.TabNotFound, Resources.Plugins.Web.R.ErrorTabNotFound);
        }

        /// <summary>
        /// Starts loading the URL; <see cref="BrowserReady"/> is raised once the page is loaded.
        /// </summary>
        public void NavigateTo(string url)
        {
            WebDriver.Navigate().GoToUrl(SeleniumAdapter.FormalizeUrl(url));

            new Thread(() =>
            {
                var loop = new TimeConstrainedRepeater(TimeSpan.FromMilliseconds(500), TimeSpan.FromSeconds(30));
                if (!loop.DoWhile(IsBusy, true))
                    BrowserReady?.Invoke(this, new BrowserReadyArgs());
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Determines whether the page is still loading: the cores load pages without waiting (PageLoadStrategy.None).
        /// </summary>
        public bool IsBusy()
        {
            return WebDriverWrapper?.Execute(driver => ((IJavaScriptExecutor)driver.WebDriver).ExecuteScript("return document.readyState;") as string) != "complete";
        }

        /// <summary>
        /// Closes the browser: disposing the driver ends its session, which closes the browser, and stops the driver service.
        /// </summary>
        public void Close()
        {
            WebDriverWrapper.Dispose();
        }

        public void Dispose()
        {
            WebDriverWrapper?.Dispose();

            if (mProfileCopyDirectory != null && Directory.Exists(mProfileCopyDirectory))
                Directory.Delete(mProfileCopyDirectory, true);
        }

        public static string GetWebDriverDirectory()
        {
            return Environment.GetEnvironmentVariable(WebDriverDirectorySetting)
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BelveNex", "WebDriver");
        }

        /// <summary>
        /// Gets the browser type of a browser opened earlier, from the session data file of its window.
        /// </summary>
        public static BrowserType GetBrowserType(IntPtr windowHandle)
        {
            var data = ReadBrowserDataFile(windowHandle) ?? throw new ActivityException(BrowserError.WindowNotFound, Resources.Plugins.Web.R.ErrorBrowserWindowNotFound);
            return data.BrowserType;
        }

        /// <summary>
        /// Writes the session data file of the browser window: what <see cref="AttachTo"/> needs, with the tab indexes.
        /// </summary>
        public void UpdateWindowHandlesInBrowserDataFile()
        {
            var data = new SessionData
            {
                BrowserType = mBrowserType,
                ServiceUrl = mWebDriverServiceUrl,
                SessionId = ((IHasSessionId)WebDriver).SessionId.ToString(),
                DriverProcessId = mDriverProcessId,
                WindowHandles = WindowHandleToTabIndexDict
            };
            File.WriteAllText(GetBrowserDataFile(MainWindowHandle), JsonConvert.SerializeObject(data));
        }

        protected static string GetWebDriverExecutableName(BrowserType type, bool ieMode = false)
        {
            string name;
            switch (type)
            {
                case BrowserType.Chrome:
                    name = "chromedriver";
                    break;
                case BrowserType.Edge:
                    name = ieMode ? "IEDriverServer" : "msedgedriver";
                    break;
                case BrowserType.Firefox:
                    name = "geckodriver";
                    break;
                default:
                    throw new ActivityException(BrowserError.BrowserUnsupported, Resources.Plugins.Web.R.ErrorBrowserUnsupported);
            }
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? name + ".exe" : name;
        }

        protected void ConfigureDriverService(DriverService service)
        {
            service.HideCommandPromptWindow = true;
            service.SuppressInitialDiagnosticInformation = true;
        }

        /// <summary>
        /// The WebDriver executables are installed with their browsers in <see cref="GetWebDriverDirectory"/>
        /// (on Debian the chromium-driver package): no driver is downloaded, so there is nothing to update.
        /// </summary>
        protected void UpdateBrowserDriver()
        {
        }

        /// <summary>
        /// Copies a browser profile folder into the target folder (a new temporary folder when null), which is deleted on dispose.
        /// </summary>
        /// <returns>The copied profile folder.</returns>
        protected string CopyProfile(string sourceProfileDir, string targetDir)
        {
            var source = Path.GetFullPath(sourceProfileDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (targetDir == null)
                targetDir = mProfileCopyDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            var target = Path.Combine(targetDir, Path.GetFileName(source));
            Directory.CreateDirectory(target);
            foreach (var dir in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(target + dir.Substring(source.Length));
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                File.Copy(file, target + file.Substring(source.Length));
            return target;
        }

        private static string GetBrowserDataFile(IntPtr windowHandle)
        {
            return Path.Combine(GetWebDriverDirectory(), $"WebDriverData_{windowHandle}.data");
        }

        private static SessionData ReadBrowserDataFile(IntPtr windowHandle)
        {
            var file = GetBrowserDataFile(windowHandle);
            return File.Exists(file) ? JsonConvert.DeserializeObject<SessionData>(File.ReadAllText(file)) : null;
        }

        /// <summary>
        /// Gets the process the given one started: from /proc where it exists, otherwise from WMI.
        /// </summary>
        private static Process GetChildProcess(int parentId)
        {
            int childId;
            if (Directory.Exists("/proc"))
            {
                childId = Directory.GetDirectories("/proc")
                    .Select(Path.GetFileName)
                    .Where(name => name.All(char.IsDigit))
                    .Select(int.Parse)
                    .FirstOrDefault(id => GetParentProcessId(id) == parentId);
            }
            else
            {
                using (var searcher = new ManagementObjectSearcher($"SELECT ProcessId FROM Win32_Process WHERE ParentProcessId={parentId}"))
                using (var processes = searcher.Get())
                    childId = processes.Cast<ManagementObject>().Select(process => { using (process) return Convert.ToInt32(process["ProcessId"]); }).FirstOrDefault();
            }
            return childId == 0 ? null : Process.GetProcessById(childId);
        }

        private static int GetParentProcessId(int id)
        {
            try
            {
                // /proc/{id}/stat: "pid (name) state ppid ...", where the name may hold spaces
                var stat = File.ReadAllText($"/proc/{id}/stat");
                return int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
            }
            catch (IOException)
            {
                return 0; // the process has ended
            }
        }
    }
}
