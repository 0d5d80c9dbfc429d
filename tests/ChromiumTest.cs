using System;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;

/// <summary>
/// The base of the tests that drive Chromium through SeleniumAdapter: each test opens the browser, on the pages in
/// tests/pages (served by TestPages). Chromium runs only as an unprivileged user with
/// a display (README). The test classes that open browsers are in the collection "Chromium", which runs one test at a time.
/// </summary>
public abstract class ChromiumTest : IDisposable
{
    protected static readonly int Port = TestPages.Port;

    protected readonly SeleniumAdapter browser = (SeleniumAdapter)SeleniumAdapter.Create(BrowserType.Chrome);

    protected ChromiumTest() => browser.Open();

    public void Dispose() => browser.Dispose();

    protected void Load(string url) => TestPages.Load(browser, url);

    protected static void WaitFor(Func<bool> condition) => TestPages.WaitFor(condition);
}
