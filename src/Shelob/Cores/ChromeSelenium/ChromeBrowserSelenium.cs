/*
 * Creates local and remote Chrome WebDriver sessions and wraps them in
 * ChromeSeleniumDriverWrapper. CreateSession stores the profile directory and calls
 * CreateChromeDriver. If that returns null, it calls UpdateBrowserDriver once and tries again
 * before throwing. CreateChromeDriver starts the driver service and builds options that do not
 * wait for page loads. It attaches a copy of the profile when the copy is not locked, adds any
 * extensions, and records the service URL and process ID in base fields. CreateRemoteSession
 * attaches to an existing session through the shared static SeleniumRemoteDriver.SessionID.
 */
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Remote;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.ChromeSelenium;

public class ChromeBrowserSelenium : BrowserSelenium
{
    ///<summary>
    ///  Default Constructor for ChromeBrowser
    ///</summary>
    public ChromeBrowserSelenium()
        : base()
    {
        mBrowserType = BrowserType.Chrome;
    }

    protected override SeleniumDriverWrapper CreateSession(string userProfile = null)
    {
        // Set before the driver is built, because CreateChromeDriver and IsProfileLocked read this
        // property rather than a parameter.
        UserProfileDirectory = userProfile;

        var driver = CreateChromeDriver();
        // Null means startup failed without an ActivityException, so one driver update and one
        // retry are attempted. A second null becomes UnrecognizedBrowserVersion.
        if (driver == null)
        {
            UpdateBrowserDriver();
            driver = CreateChromeDriver();
        }

        if (driver == null)
            throw new ActivityException(BrowserError.UnrecognizedBrowserVersion, Resources.Plugins.Web.R.ErrorUnrecognizedBrowserVersion);
        return new ChromeSeleniumDriverWrapper(driver);
    }
    private ChromeDriver CreateChromeDriver()
    {
        ChromeDriver driver = null;
        ChromeDriverService service = null;

        try
        {
            //ChromeDriverService
            service = ChromeDriverService.CreateDefaultService(GetWebDriverDirectory(), GetWebDriverExecutableName(BrowserType.Chrome));
            ConfigureDriverService(service);

            //ChromeOptions for session
            ChromeOptions option = new()
            {
                PageLoadStrategy = PageLoadStrategy.None,
                Proxy = null,
            };

            option.AddArguments("disable-infobars");

            //if there is a user profile attach it. If there is an error in the process we won't use it.
            if (!string.IsNullOrEmpty(UserProfileDirectory) && Directory.Exists(UserProfileDirectory))
            {
                // From here on IsProfileLocked checks the copy, because ProfileTempPath is now
                // set.
                ProfileTempPath = CopyProfile(UserProfileDirectory, null);
                if (!IsProfileLocked())
                {
                    // A missing Preferences file throws ActivityException, which the catch
                    // rethrows, so CreateSession does not retry.
                    string profilePrefsFile = Path.Combine(ProfileTempPath, "Preferences");
                    if (!File.Exists(profilePrefsFile))
                        throw new ActivityException(BrowserError.ProfileNotExist, Resources.Plugins.Web.R.ProfileNotExist);

                    // Chrome takes the parent folder as the data directory and the last folder as
                    // the profile. For example, a copy at C:\Tmp\Profile 1 gives
                    // --user-data-dir=C:\Tmp and --profile-directory=Profile 1.
                    option.AddArgument("--user-data-dir=" + Path.GetDirectoryName(ProfileTempPath));
                    option.AddArgument("--profile-directory=" + Path.GetFileName(ProfileTempPath));
                }
            }
            if (Extensions?.Length > 0)
                option.AddExtensions(Extensions);

            driver = new ChromeDriver(service, option, TimeSpan.FromMinutes(4));
            // Recorded only after the driver was created successfully.
            mWebDriverServiceUrl = service.ServiceUrl.ToString();
            mDriverProcessId = service.ProcessId;

            return driver;
        }
        catch (ActivityException)
        {
            service?.Dispose();
            throw;
        }
        catch (InvalidOperationException ex)
        {
            driver?.Dispose();
            service?.Dispose();
            // An extension-related message is reported only when extensions were configured. Any
            // other InvalidOperationException returns null so that the caller updates the driver
            // and retries.
            if (Extensions?.Length > 0 && ex.Message?.ToLower().Contains("extension") == true)
                throw new ActivityException(BrowserError.ExtensionLoadIssue, Resources.Plugins.Web.R.ErrorExtensionsPreventingLoading);
            else
                return null;
        }
        catch
        {
            // Every other failure also returns null after releasing whatever was created.
            driver?.Dispose();
            service?.Dispose();
            return null;
        }
    }

    protected override SeleniumDriverWrapper CreateRemoteSession(string serviceUrl, string sessionId)
    {
        mBrowserType = BrowserType.Chrome;
        SeleniumRemoteDriver remoteDriver = null;
        try
        {
            //ChromeOptions for session 
            var option = new ChromeOptions
            {
                PageLoadStrategy = PageLoadStrategy.None,
                Proxy = null,
            };
            // SessionID is static. Setting it, building the driver and clearing it under one lock
            // stops another thread from changing it in between.
            lock (SeleniumRemoteDriver.Lock)
            {
                SeleniumRemoteDriver.SessionID = sessionId;
                remoteDriver = new SeleniumRemoteDriver(new CustomHttpCommandExecutor(new Uri(serviceUrl), TimeSpan.FromMinutes(4)), new OpenQA.Selenium.RemoteSessionSettings(option));
                SeleniumRemoteDriver.SessionID = null;
            }
            return new ChromeSeleniumDriverWrapper(remoteDriver);
        }
        catch
        {
            remoteDriver?.Dispose();
            throw;
        }
    }

    /// <summary>
    /// Determines whether set profile is locked so it's not possible to create ChromeDriver.
    /// </summary>
    /// <returns></returns>
    protected override bool IsProfileLocked()
    {
        string profilePath = ProfileTempPath ?? UserProfileDirectory;
        // Looks for "lockfile" in the parent folder of the profile. A path with no parent makes
        // GetDirectoryName return null, which throws InvalidOperationException carrying the path.
        return File.Exists(Path.Combine(Path.GetDirectoryName(profilePath) ?? throw new InvalidOperationException(profilePath), "lockfile"));
    }
}
