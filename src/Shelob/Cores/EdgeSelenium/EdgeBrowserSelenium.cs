using BelveNex.Accessibility;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Firefox;
using OpenQA.Selenium.IE;
using System;
using System.IO;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.EdgeSelenium;

public class EdgeBrowserSelenium : BrowserSelenium
{
    public EdgeBrowserSelenium()
        : base()
    {
        mBrowserType = BrowserType.Edge;
    }
    public bool IeModeEnabled { get; set; }

    protected override SeleniumDriverWrapper CreateSession(string userProfile = null)
    {
        UserProfileDirectory = userProfile;
        var driver = CreateEdgeDriver();
        if (driver == null)
        {
            UpdateBrowserDriver();
            driver = CreateEdgeDriver();
        }
        if (driver == null)
            throw new ActivityException(BrowserError.UnrecognizedBrowserVersion,Resources.Plugins.Web.R.ErrorUnrecognizedBrowserVersion);
        return new EdgeSeleniumDriverWrapper(driver);
    }

    private WebDriver CreateEdgeDriver()
    {
        WebDriver driver = null;
        DriverService service = null;

        try
        {
            if (IeModeEnabled)
            {
                service = InternetExplorerDriverService.CreateDefaultService(GetWebDriverDirectory(), GetWebDriverExecutableName(BrowserType.Edge, IeModeEnabled));
                ConfigureDriverService(service);

                var switches = "--test-type";
                InternetExplorerOptions option = new()
                {
                    PageLoadStrategy = PageLoadStrategy.None,
                    Proxy = null,
                    IntroduceInstabilityByIgnoringProtectedModeSettings = true,
                    IgnoreZoomLevel = true,
                    AttachToEdgeChrome = true,
                    EdgeExecutablePath = BrowserAdapter.GetBrowserPath(BrowserType.Edge) + " " + switches
                };

                driver = new InternetExplorerDriver((InternetExplorerDriverService)service, option, TimeSpan.FromMinutes(4));
            }
            else
            {
                service = EdgeDriverService.CreateDefaultService(GetWebDriverDirectory(), GetWebDriverExecutableName(BrowserType.Edge));
                ConfigureDriverService(service);

                EdgeOptions option = new()
                {
                    PageLoadStrategy = PageLoadStrategy.None,
                    Proxy = null
                };

                //if there is a user profile attach it. If there is an error in the process we won't use it.
                if (!string.IsNullOrEmpty(UserProfileDirectory) && Directory.Exists(UserProfileDirectory))
                {
                    ProfileTempPath = CopyProfile(UserProfileDirectory, null);
                    if (!IsProfileLocked())
                    {
                        string profilePrefsFile = Path.Combine(ProfileTempPath, "Preferences");
                        if (!File.Exists(profilePrefsFile))
                            throw new ActivityException(BrowserError.ProfileNotExist, Resources.Plugins.Web.R.ProfileNotExist);

                        option.AddArguments("--user-data-dir=" + Path.GetDirectoryName(ProfileTempPath), "--profile-directory=" + Path.GetFileName(ProfileTempPath));
                    }
                }

                if (Extensions?.Length > 0)
                    option.AddExtensions(Extensions);

                driver = new EdgeDriver((EdgeDriverService)service, option, TimeSpan.FromMinutes(4));
            }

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
            if (Extensions?.Length > 0 && ex.Message?.ToLower().Contains("extension") == true)
                throw new ActivityException(BrowserError.ExtensionLoadIssue, Resources.Plugins.Web.R.ErrorExtensionsPreventingLoading);
            else
                return null;
        }
        catch (Exception ex)
        {
            driver?.Dispose();
            service?.Dispose();
            return null;
        }
    }

    protected override SeleniumDriverWrapper CreateRemoteSession(string serviceUrl, string sessionId)
    {
        mBrowserType = BrowserType.Edge;
        SeleniumRemoteDriver remoteDriver = null;
        try
        {
            DriverOptions option;
            if (IeModeEnabled)
            {
                option = new InternetExplorerOptions
                {
                    PageLoadStrategy = PageLoadStrategy.None,
                    Proxy = null,
                    IntroduceInstabilityByIgnoringProtectedModeSettings = true,
                    IgnoreZoomLevel = true,
                    RequireWindowFocus = true,
                    AttachToEdgeChrome = true,
                    EdgeExecutablePath = BrowserAdapter.GetBrowserPath(BrowserType.Edge)
                };
            }
            else
            {
                option = new EdgeOptions
                {
                    PageLoadStrategy = PageLoadStrategy.None,
                    Proxy = null
                };
            }

            lock (SeleniumRemoteDriver.Lock)
            {
                SeleniumRemoteDriver.SessionID = sessionId;
                remoteDriver = new SeleniumRemoteDriver(new CustomHttpCommandExecutor(new Uri(serviceUrl), TimeSpan.FromMinutes(4)), new OpenQA.Selenium.RemoteSessionSettings(option));
                SeleniumRemoteDriver.SessionID = null;
            }

            return new EdgeSeleniumDriverWrapper(remoteDriver);
        }
        catch
        {
            remoteDriver?.Dispose();
            throw;
        }
    }

    /// <summary>
    /// Determines whether set profile is locked so it's not possible to create EdgeDriver.
    /// </summary>
    /// <returns></returns>
    protected override bool IsProfileLocked()
    {
        string profilePath = ProfileTempPath ?? UserProfileDirectory;
        return File.Exists(Path.Combine(Path.GetDirectoryName(profilePath) ?? throw new InvalidOperationException(profilePath), "lockfile"));
    }

    public bool CheckAndFocusIeModeTab(string windowHandle)
    {
        //When Edge is in IE Mode, all operations in IE Mode tab will be sent to the top Edge window,
        // so before processing any operations in a IE Mode tab, we must check and focus the right tab firstly.
        // It is suggested to operate the active window and tab to avoid the extra check by the caller before calling this method.
        // The method below will bring the target window to top,
        // however it will not work if the target window belongs to another instance of Edge

        bool focused = false;
        if (IeModeEnabled)
        {
            //Notes: the MainWindowHandle is handle of master window (html browser shell)
            // Edge is cobbled with IE's tab. Each IE instance master window represent the Edge window.
            WinAPI.FocusWindowByHandler(MainWindowHandle);

            //switch to the right tab
            var tabIndex = WindowHandleToTabIndexDict[windowHandle];
            WebDriver.SwitchTo().ActiveElement().SendKeys(Keys.Control + Keys.NumberPad1);
            for (int i = 1; i < tabIndex; i++)
                WebDriver.SwitchTo().ActiveElement().SendKeys(Keys.Control + Keys.Tab);
            focused = true;
        }
        return focused;
    }
}
