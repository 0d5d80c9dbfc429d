using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using OpenQA.Selenium;
using Xunit;

/// <summary>The Shelob library driving Chromium through SeleniumAdapter: the browser, its pages and its tabs.</summary>
[Collection("Chromium")]
public class ShelobChromiumTests : ChromiumTest
{
    private static readonly string One = $"http://127.0.0.1:{Port}/one.html";
    private static readonly string Two = $"http://localhost:{Port}/two.html";

    [Fact]
    public void OpensAndNavigatesUntilThePageIsLoaded()
    {
        Load(One);

        Assert.True(browser.IsReady);
        Assert.True(browser.IsValid);
        Assert.Equal("Page one", browser.GetTabDetails().Title);
        Assert.False(browser.BrowserProcess.HasExited);
    }

    [Fact]
    public void GoesBackForwardAndRefreshes()
    {
        Load(One);
        Load(Two);

        browser.Back();
        WaitFor(() => browser.CurrentUrl == One && browser.IsReady);
        browser.NavigateForward();
        WaitFor(() => browser.CurrentUrl == Two && browser.IsReady);
        browser.InjectJavaScript("window.mark = 1;");
        browser.Refresh();
        WaitFor(() => browser.IsReady && browser.InjectJavaScript("return window.mark;") == null);
        Assert.Equal("Page two", browser.GetTabDetails().Title);
    }

    [Fact]
    public void OpensDuplicatesSwitchesAndClosesTabs()
    {
        Load(One);
        var first = browser.GetTabDetails();
        Assert.Equal(("Page one", One, "127.0.0.1"), (first.Title, first.URL, first.Domain));

        browser.NewTab(Two);
        WaitFor(() => browser.GetTabDetails().Title == "Page two");
        var second = browser.GetTabDetails();
        Assert.Equal((Two, "localhost"), (second.URL, second.Domain));
        browser.DuplicateTab();
        WaitFor(() => browser.GetTabDetails().Title == "Page two");
        var duplicate = browser.GetTabDetails();
        Assert.Equal(3, browser.TabCount);
        Assert.NotEqual(second.TabId, duplicate.TabId);

        browser.SwitchTab(SwitchTabByEnum.Title, "PAGE ONE");
        Assert.Equal(first.TabId, browser.GetTabDetails().TabId);
        browser.SwitchTab(SwitchTabByEnum.Url, Two);
        Assert.Equal(Two, browser.CurrentUrl);
        browser.SwitchTab(SwitchTabByEnum.Domain, "127.0.0.1");
        Assert.Equal(first.TabId, browser.GetTabDetails().TabId);
        browser.SwitchTab(SwitchTabByEnum.Id, duplicate.TabId);
        Assert.Equal(duplicate.TabId, browser.GetTabDetails().TabId);

        browser.CloseTab();
        Assert.Equal(2, browser.TabCount);
        Assert.NotEqual(duplicate.TabId, browser.GetTabDetails().TabId);
        browser.SwitchTab(SwitchTabByEnum.Id, second.TabId);
        browser.CloseOtherTabs();
        Assert.Equal(1, browser.TabCount);
        Assert.Equal(second.TabId, browser.GetTabDetails().TabId);
    }

    [Fact]
    public void GivesTheSourceAndUrlOfThePage()
    {
        Load(One);

        Assert.Equal(One, browser.CurrentUrl);
        Assert.Contains("<h1>One</h1>", browser.Source);
    }

    [Fact]
    public void InjectsJavaScriptAndGivesItsResult()
    {
        Load(One);

        Assert.Equal("Page one", browser.InjectJavaScript("return document.title;"));
        Assert.Equal(42L, browser.InjectJavaScript("return 6 * 7;"));
        Assert.IsAssignableFrom<WebDriverException>(browser.InjectJavaScript("return noSuchFunction();"));
    }

    [Fact]
    public void ClosesTheBrowser()
    {
        Load(One);
        using (var closed = new ManualResetEventSlim())
        {
            browser.BrowserWindowClosed += (sender, e) => closed.Set();
            browser.CloseWindow();

            Assert.True(closed.Wait(TimeSpan.FromSeconds(30)));
        }
        Assert.False(browser.IsValid);
    }

    [Fact]
    public void SwitchingToATabThatDoesNotExistFailsAndStaysOnTheCurrentTab()
    {
        Load(One);
        browser.NewTab(Two);
        var current = browser.GetTabDetails().TabId;

        Assert.Equal(BrowserError.TabNotFound, Assert.Throws<ActivityException>(() => browser.SwitchTab(SwitchTabByEnum.Title, "No such page")).Code);
        Assert.Equal(BrowserError.TabNotFound, Assert.Throws<ActivityException>(() => browser.SwitchTab(SwitchTabByEnum.Id, "no-such-id")).Code);
        Assert.Equal(current, browser.GetTabDetails().TabId);
    }
}

/// <summary>The rules and error paths of Shelob that need no browser.</summary>
public class ShelobErrorTests
{
    [Fact]
    public void EmptyJavaScriptIsRefused()
    {
        using (var browser = (SeleniumAdapter)SeleniumAdapter.Create(BrowserType.Chrome))
            Assert.Throws<ArgumentException>(() => browser.InjectJavaScript(" "));
    }

    [Fact]
    public void AttachingToAWindowNoBrowserWasOpenedInFails() =>
        Assert.Equal(BrowserError.WindowNotFound, Assert.Throws<ActivityException>(() => SeleniumAdapter.Create(new IntPtr(7))).Code);

    [Fact]
    public void AnEmptyValueInAnAttributeListStaysWithItsName() =>
        Assert.Equal(new[] { ("id", "a"), ("title", ""), ("class", "c") },
            HtmlAttribute.GetAttributes("id|title|class", "a||c").Select(attribute => (attribute.Name, attribute.Value)));

    [Fact]
    public void ValidateExtensionsReportsADuplicateAndKeepsItOnce()
    {
        var crx = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".crx");
        File.WriteAllBytes(crx, new byte[0]);
        var duplicates = new List<string>();

        Assert.Equal(new[] { crx }, SeleniumAdapter.ValidateExtensions(new[] { crx, crx }, duplicates.Add));
        Assert.Equal(new[] { crx }, duplicates);
        File.Delete(crx);
    }
}
