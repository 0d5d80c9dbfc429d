using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using Xunit;

/// <summary>
/// Picking an element on a page in Chromium (BeginSelection, a user's click, EndSelection) with the stand-in of the
/// BelveNex extension (stubs/BelveNexExtension), packed into a .crx by Chromium and loaded as the code loads extensions.
/// </summary>
[Collection("Chromium")]
public class ShelobPickingTests : IDisposable
{
    private static readonly string Page = TestPages.Url("127.0.0.1", "pick.html");

    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly SeleniumAdapter browser = (SeleniumAdapter)SeleniumAdapter.Create(BrowserType.Chrome);

    public ShelobPickingTests()
    {
        browser.Open(null, null, SeleniumAdapter.ValidateExtensions(new[] { PackExtension() }, null).ToArray());
        TestPages.Load(browser, Page);
    }

    public void Dispose()
    {
        browser.Dispose();
        Directory.Delete(folder, true);
    }

    [Fact]
    public void PicksEachClickedElementUntilDisabled()
    {
        var green = Pick(browser.FindElements(null, null, null, "li", null, "Green")[1]);
        Assert.Equal(("", null, "li", "Green", "", 2, 2, "ripe"),
            (green.Id, green.Name, green.Tag, green.TextContent, green.Path, green.MathcNo, green.Matches, green.GetAttribute("class")));

        var link = Pick(browser.FindElements(null, "go", null, null, null, null)[0]);
        Assert.Equal(("go", "a", "Go to page two", "", 1, 1, "two.html"),
            (link.Id, link.Tag, link.TextContent, link.Path, link.MathcNo, link.Matches, link.GetAttribute("href")));
        Assert.Equal(Page, browser.CurrentUrl); // the picking click did not follow the link

        browser.BeginSelection(SelectionMode.Any); // a selection ended before any pick picks nothing
        Assert.Null(browser.EndSelection());
        browser.RemoveJs();

        browser.FindElements(null, "go", null, null, null, null)[0].Click(); // disabled: the click reaches the page
        TestPages.WaitFor(() => browser.CurrentUrl == TestPages.Url("127.0.0.1", "two.html"));
    }

    [Fact]
    public void PicksAnElementInsideAnIframe()
    {
        var ok = Pick(browser.FindElements("1", null, null, "button", null, null)[0]);
        Assert.Equal(("1", "", "ok", "button", "OK", 1, 1), (ok.Path, ok.Id, ok.Name, ok.Tag, ok.TextContent, ok.MathcNo, ok.Matches));
    }

    /// <summary>
    /// Begins a selection, clicks the element through WebDriver, and once the selection has ended returns what
    /// EndSelection gives, after checking that FindElements finds the element again from those values.
    /// </summary>
    private LocatedElement Pick(IHtmlElement element)
    {
        using (var ended = new ManualResetEventSlim())
        {
            SeleniumAdapter.SeleniumElementPickedHandler onEnded = sender => ended.Set();
            browser.BrowserElementSelectionEnded += onEnded;
            browser.BeginSelection(SelectionMode.Any);
            element.Click();
            Assert.True(ended.Wait(TimeSpan.FromSeconds(30)));
            browser.BrowserElementSelectionEnded -= onEnded;
        }
        var picked = browser.EndSelection();
        browser.RemoveJs();
        Assert.Equal(element, browser.FindElements(picked.Path, picked.Id, picked.Name, picked.Tag, null, picked.TextContent)[picked.MathcNo - 1]);
        return picked;
    }

    /// <summary>Packs a copy of the extension's folder with Chromium, which writes the .crx (and its key) beside it.</summary>
    private string PackExtension()
    {
        var extension = Path.Combine(folder, "BelveNexExtension");
        Directory.CreateDirectory(extension);
        foreach (var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BelveNexExtension")))
            File.Copy(file, Path.Combine(extension, Path.GetFileName(file)));
        using (var chromium = Process.Start(new ProcessStartInfo("chromium", $"--pack-extension={extension} --user-data-dir={folder}/profile") { UseShellExecute = false }))
            chromium.WaitForExit();
        return extension + ".crx";
    }
}
