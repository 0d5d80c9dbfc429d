/*
 * Edge's Selenium adapter: the constructor installs an EdgeBrowserSelenium as Browser, and
 * IeModeEnabled reads and writes that object's flag. CloseTab disposes the whole adapter when only
 * one IE-mode window remains. CleanupEdgeTempFiles deletes temp directories tied to a driver
 * process id, retrying while files stay locked.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.EdgeSelenium;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium
{
    public class EdgeAdapterSelenium : SeleniumAdapter
    {
        #region Fields

        public const string WINDOW_CLASS = "Windows.UI.Core.CoreWindow";

        #endregion

        #region Properties

        /// <summary>
        /// Both accessors cast Browser, so they throw InvalidCastException if Browser is replaced
        /// by anything other than an EdgeBrowserSelenium.
        /// </summary>
        public bool IeModeEnabled
        {
            get => ((EdgeBrowserSelenium)Browser).IeModeEnabled;
            set => ((EdgeBrowserSelenium)Browser).IeModeEnabled = value;
        }

        #endregion

        #region Constructors

        public EdgeAdapterSelenium()
        {
            Browser = new EdgeBrowserSelenium();
        }

        #endregion

        #region Methods

        /// <summary>
        /// With IE mode on and exactly one window handle, the handle is removed from the dictionary
        /// and the adapter is disposed instead of running base CloseTab.
        /// </summary>
        public override void CloseTab()
        {
            //IE mode doesn't support multi tabs
            if (IeModeEnabled && Browser.WebDriver.WindowHandles.Count == 1)
            {
                RemoveWindowHandleFromDict(Browser.WebDriver.CurrentWindowHandle);
                Dispose();
            }
            else
            {
                base.CloseTab();
            }
        }

        public void CleanupEdgeTempFiles(int driverProcessId)
        {
            try
            {
                string pattern = $"scoped_dir{driverProcessId}";
                // Only top-level directories match: id 4120 gives the pattern scoped_dir4120_*,
                // which matches scoped_dir4120_ab but not scoped_dir41200_ab.
                var matchingDirs = Directory.EnumerateDirectories(Path.GetTempPath(), pattern + "_*", SearchOption.TopDirectoryOnly).ToArray();
                if (matchingDirs.Length == 0)
                    return;

                foreach (var subDir in matchingDirs)
                {
                    // Retry loop to allow Edge to release file handles
                    int retries = 5;
                    // Each directory gets up to five delete attempts, 200 ms apart. After the
                    // fifth failure it is left in place, and the outer catch swallows enumeration
                    // errors.
                    while (retries > 0)
                    {
                        try
                        {
                            if (Directory.Exists(subDir))
                                Directory.Delete(subDir, true);
                            break;
                        }
                        catch (Exception)
                        {
                            retries--;
                            Thread.Sleep(200);
                        }

                    }
                }
            }
            catch (Exception)
            {
                // Ignore errors during cleanup attempts
            }
        }
        #endregion

        public override BrowserType BrowserType => BrowserType.Edge;
        public override bool IsAttachable()
        {
            return true;
        }
    }
}
