/*
 * Creates local and remote Firefox WebDriver sessions and wraps them in
 * FirefoxSeleniumDriverWrapper. When the first attempt returns null, CreateSession updates the
 * driver and retries up to three times, pausing 500 ms between tries. CreateFirefoxDriver uses the
 * profile directory in place, without copying it. It takes the Marionette port from prefs.js,
 * installs extensions as add-ons once the driver is running, and on failure kills Firefox
 * processes before returning null. IsProfileLocked tests parent.lock by opening it exclusively.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using OpenQA.Selenium.Firefox;
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.FirefoxSelenium;

public class FirefoxBrowserSelenium : BrowserSelenium
{
    ///<summary>
    ///  Default Constructor for FirefoxBrowser
    ///</summary>
    public FirefoxBrowserSelenium()
        : base()
    {
        mBrowserType = BrowserType.Firefox;
    }

    protected override SeleniumDriverWrapper CreateSession(string profilePath)
    {
        UserProfileDirectory = profilePath;

        //inner function
        FirefoxDriver driver = CreateFirefoxDriver();
        // Example trace: exceptions at i=0 and i=1 are swallowed and followed by a pause and
        // another try. An exception at i=2 is rethrown. A null at i=2 ends the loop, and the check
        // below then throws UnrecognizedBrowserVersion.
        if (driver == null)
        {
            //try to update WebDriver three times before throw an exception
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    UpdateBrowserDriver();
                    driver = CreateFirefoxDriver();
                    if (driver != null)
                        break;
                }
                catch
                {
                    if (i >= 2)
                        throw;
                }
                // Reached after a null result or a swallowed exception, never after a success,
                // because success breaks out first.
                Thread.Sleep(500);
            }
        }
        if (driver == null)
            throw new ActivityException(BrowserError.UnrecognizedBrowserVersion, Resources.Plugins.Web.R.ErrorUnrecognizedBrowserVersion);
        return new FirefoxSeleniumDriverWrapper(driver);
    }

    private FirefoxDriver CreateFirefoxDriver()
    {
        FirefoxDriver driver = null;
        FirefoxDriverService service = null;

        try
        {
            //FirefoxDriverService
            service = FirefoxDriverService.CreateDefaultService(GetWebDriverDirectory(), GetWebDriverExecutableName(BrowserType.Firefox));
            ConfigureDriverService(service);

            //FirefoxOptions for session
            var option = new FirefoxOptions
            {
                PageLoadStrategy = PageLoadStrategy.None,
                Proxy = null,
            };

            //if there is a user profile attach it. If there is an error in the process we won't use it.
            if (!string.IsNullOrEmpty(this.UserProfileDirectory) && Directory.Exists(UserProfileDirectory) && !IsProfileLocked())
            {
                string profilePrefsFile = Path.Combine(this.UserProfileDirectory, "prefs.js");
                if (!File.Exists(profilePrefsFile))
                    throw new ActivityException(BrowserError.ProfileNotExist, Resources.Plugins.Web.R.ProfileNotExist);

                string fileContent = File.ReadAllText(profilePrefsFile);
                // Matches text such as user_pref("marionette.port", 2829); and captures 2829 in
                // group 1. The lazy \d+? still takes every digit, because ")" must follow.
                var match = Regex.Match(fileContent, "marionette.port\", (\\d+?)" + Regex.Escape(")"));
                string port = match.Groups[1].Value;

                // With no match the group value is empty, so the port falls back to 2828.
                service.BrowserCommunicationPort = string.IsNullOrEmpty(port) ? 2828 : int.Parse(port);

                // Firefox is pointed at the original directory itself, unlike Chrome, which gets a
                // copy.
                option.AddArguments("-profile", UserProfileDirectory);
            }

            driver = new FirefoxDriver(service, option, TimeSpan.FromMinutes(4));
            mWebDriverServiceUrl = service.ServiceUrl.ToString();
            mDriverProcessId = service.ProcessId;
            // Add-ons are installed through the running driver, so this must come after the
            // constructor.
            Array.ForEach(Extensions, e => driver.InstallAddOnFromFile(e));

            return driver;
        }
        catch (ActivityException)
        {
            service?.Dispose();
            throw;
        }
        catch (Exception ex)
        {
            driver?.Dispose();
            service?.Dispose();

            // Kills every process with Firefox's process name, not only those this call started.
            foreach (var p in Process.GetProcessesByName(Adapters.BrowserAdapter.BrowserProcessNames[BrowserType.Firefox]))
            {
                try
                {
                    p.Kill();
                }
                catch { }
            }

            return null;
        }
    }

    protected override SeleniumDriverWrapper CreateRemoteSession(string serviceUrl, string sessionId)
    {
        mBrowserType = BrowserType.Firefox;
        SeleniumRemoteDriver remoteDriver = null;
        try
        {
            var option = new FirefoxOptions
            {
                PageLoadStrategy = PageLoadStrategy.None,
                Proxy = null,
            };
            // Same pattern as the other browsers: the static SessionID is set, used and cleared
            // under the lock so concurrent callers do not mix sessions.
            lock (SeleniumRemoteDriver.Lock)
            {
                SeleniumRemoteDriver.SessionID = sessionId;
                remoteDriver = new SeleniumRemoteDriver(new CustomHttpCommandExecutor(new Uri(serviceUrl), TimeSpan.FromMinutes(4)), new OpenQA.Selenium.RemoteSessionSettings(option));
                SeleniumRemoteDriver.SessionID = null;
            }
            return new FirefoxSeleniumDriverWrapper(remoteDriver);
        }
        catch
        {
            remoteDriver?.Dispose();
            throw;
        }
    }

    /// <summary>
    /// Determines whether set profile is locked so it's not possible to create FirefoxDiver.
    /// </summary>
    /// <returns></returns>
    protected override bool IsProfileLocked()
    {
        try
        {
            #region marionette.lock
            // The method may fail to recognize parent.lock file is locked or not
            // though marionette.lock is close related to parent.lock. 

            // Therefore, it is more useful to refer to marionette files as:
            // MarionetteActivePort - Port number the Marionette listens to
            // MarionetteCrashReports - Marionette crash reports
            // MarionettePort - Copy of the marionette port. 
            #endregion marionette.lock

            DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(UserProfileDirectory));

            // Using the profile folder's own name as the search pattern returns that folder, or
            // nothing if it is absent.
            foreach (DirectoryInfo subDirectoryInfo in directoryInfo.GetDirectories(Path.GetFileName(UserProfileDirectory)))
            {
                foreach (FileInfo fileInfo in subDirectoryInfo.GetFiles("parent.lock"))
                {
                    // FileShare.None fails with IOException while another process holds
                    // parent.lock. The stream is closed at once to release it.
                    using (FileStream stream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        stream.Close();
                    }
                }
            }
        }
        catch (IOException)
        {
            // A missing parent directory also lands here, since DirectoryNotFoundException derives
            // from IOException. Other exceptions propagate.
            return true;
        }

        return false;
    }
}
