using System;
using System.IO;
using System.Linq;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.HtmlElements;
using Xunit;

/// <summary>
/// The elements of a page through SeleniumAdapter.FindElements and the Selenium element classes, on
/// tests/pages/elements.html (frame.html in its iframe): find, read and set, click, check, select, menu, table, attach.
/// What the page says is read back from the page itself by injected JavaScript.
/// </summary>
[Collection("Chromium")]
public class ShelobElementTests : ChromiumTest
{
    private static readonly string Elements = $"http://127.0.0.1:{Port}/elements.html";

    public ShelobElementTests() => Load(Elements);

    [Fact]
    public void FindsElementsByEachCriterionByACombinationInAFrameAndByMatchIndex()
    {
        Assert.Equal("Elements", Find(id: "title").Single().Text);
        Assert.Equal(new[] { "first", "second" }, Find(name: "person").Select(e => e.Id));
        Assert.Equal(5, Find(tag: "INPUT").Length);
        Assert.Equal("title", Find(attribute: ("class", "big")).Single().Id);
        Assert.Equal("target", Find(contents: "Press").Single().Id);
        Assert.Equal("second", Find(name: "person", tag: "input", attribute: ("data-role", "backup")).Single().Id);
        Assert.Equal("Inside the frame", Find(path: "1", id: "inside").Single().Text);
        Assert.Equal("Linus", Find(path: "inner", name: "person").Single().Text);
        Assert.Equal("Grace", Find(name: "person")[2 - 1].Text); // match 2

        Assert.Equal(new[] { "value", "checked", "checked", "value", "value", "" },
            new[] { "first", "agree", "red", "fruit", "notes", "title" }.Select(id => browser.GetDefaultAttribute(new LocatedElement(Find(id: id)[0]))));
    }

    [Fact]
    public void ReadsAndSetsTextInnerHtmlValueAndAnAttributeAndSendsKeys()
    {
        var (title, box, second, first) = (Find(id: "title")[0], Find(id: "box")[0], (IHtmlInput)Find(id: "second")[0], Find(id: "first")[0]);
        Assert.Equal(("Elements", "<span>Inner</span> <b>bold</b>", "Grace", "backup"),
            (title.Text, box.InnerHTML, second.Value, second.GetAttribute("data-role")));

        title.Text = "It's changed";
        box.InnerHTML = "<i>new</i>";
        second.Value = "Grace H.";
        second.SetAttribute("data-role", "main");
        first.SendKeys("Hopper");

        Assert.Equal("It's changed|<i>new</i>|Grace H.|main|Hopper",
            Js("[$('title').textContent, $('box').innerHTML, $('second').value, $('second').dataset.role, $('first').value].join('|')"));
    }

    [Fact]
    public void ClicksDoubleClicksAndRightClicks()
    {
        var (button, log) = (Find(id: "target")[0], Find(id: "log")[0]);

        button.Click();
        Assert.Equal("click;", log.Text);
        button.DoubleClick();
        button.ContextClick();
        Assert.Equal("click;click;click;dblclick;contextmenu;", log.Text);
    }

    [Fact]
    public void ChecksAndUnchecksACheckboxAndARadioButton()
    {
        var (agree, blue) = ((IHtmlInput)Find(id: "agree")[0], (IHtmlInput)Find(id: "blue")[0]);
        Assert.Equal((false, false, "red"), (agree.Checked, blue.Checked, CheckedInputs()));

        agree.Checked = true;
        blue.Checked = true;
        Assert.Equal((true, true, "agree,blue"), (agree.Checked, blue.Checked, CheckedInputs()));
        agree.Checked = false;
        blue.Checked = false;
        Assert.Equal((false, false, ""), (agree.Checked, blue.Checked, CheckedInputs()));
        agree.Click(); // checked by the user: its attribute no longer says its state
        agree.Checked = false;
        Assert.Equal("", CheckedInputs());
    }

    [Fact]
    public void SelectsAListItemByTextAndByIndex()
    {
        var fruit = (IHtmlSelect)Find(id: "fruit")[0];
        Assert.Equal(new[] { "Apple", "Banana", "Cherry" }, fruit.Options.Select(o => o.Text));
        Assert.Equal(("b", 1), (fruit.Value, fruit.SelectedIndex));

        SelectByText(fruit, "Cherry");
        Assert.Equal(("c", 2, "c"), (fruit.Value, fruit.SelectedIndex, Js("$('fruit').value")));
        fruit.SelectedIndex = 0;
        Assert.Equal(("a", 0, "a"), (fruit.Value, fruit.SelectedIndex, Js("$('fruit').value")));
        SelectByText(fruit, "Cherry");
        Assert.Equal(("c", 2, "c"), (fruit.Value, fruit.SelectedIndex, Js("$('fruit').value")));
    }

    [Fact]
    public void WalksAMenuByItsChildElementsAndClicksAnItem()
    {
        var menu = Assert.IsAssignableFrom<IHtmlNavigation>(Find(id: "menu").Single()); // nav > ul > li > (a, div > ol > li > a)
        var items = Assert.IsAssignableFrom<IHtmlUnorderedList>(menu.ChildElements.Single()).ChildElements;
        Assert.Equal(new[] { "FileOpenSave", "Help" }, items.Select(i => Assert.IsAssignableFrom<IHtmlListItem>(i).Text));
        var file = Assert.IsAssignableFrom<IHtmlDivision>(items[0].ChildElements[1]).ChildElements.Single();
        Assert.Equal(new[] { "Open", "Save" }, Assert.IsAssignableFrom<IHtmlOrderedList>(file).ChildElements.Select(i => i.Text));

        file.ChildElements[1].ChildElements.Single().Click();
        Assert.Equal("Save;", Find(id: "log")[0].Text);
    }

    [Fact]
    public void ReadsTheRowsAndCellsOfATableAsThePageShowsThem()
    {
        var table = (IHtmlTable)Find(id: "prices")[0]; // the price of cake is in a table of its own

        Assert.Equal(new[] { "Item|Price", "Tea|2.50", "Cake|3.00" }, table.Rows.Select(row => string.Join("|", row.Cells.Select(cell => cell.Text))));
        Assert.IsAssignableFrom<IHtmlTableHeaderCell>(table.Rows[0].Cells[1]);
    }

    [Fact]
    public void ASecondAdapterAttachesToTheBrowserAndReadsTheSamePage()
    {
        // Under Mono Process.MainWindowHandle is 0: the driver's process id stands for the handle and names the session data file.
        Assert.True(File.Exists(Path.Combine(BrowserSelenium.GetWebDriverDirectory(), $"WebDriverData_{browser.WindowHandle}.data")));
        Find(id: "title")[0].Text = "Attached";
        browser.NewTab($"http://localhost:{Port}/frame.html");

        using (var other = (SeleniumAdapter)SeleniumAdapter.Create(BrowserType.Chrome)) // a browser opened later keeps its own file
        using (var second = (SeleniumAdapter)SeleniumAdapter.Create(browser.WindowHandle))
        {
            other.Open();
            second.AttachTo(browser.WindowHandle, "Elem", Elements); // a part of the tab's title

            Assert.Equal((Elements, "Attached", 2),
                (second.CurrentUrl, second.FindElements(null, "title", null, null, null, null).Single().Text, second.TabCount));
            Assert.Equal(browser.BrowserProcess.Id, second.BrowserProcess.Id);
        }
    }

    [Fact]
    public void FindsNothingWhereNothingMatchesOrTheFrameDoesNotExistAndEveryMatchWhereSeveralDo()
    {
        Assert.Empty(Find(id: "nosuch"));
        Assert.Empty(Find(name: "person", tag: "textarea"));
        Assert.Empty(Find(path: "2", id: "title")); // the page has one frame
        Assert.Empty(Find(path: "nosuch", name: "person"));
        Assert.Empty(Find(path: "inner/1", tag: "p"));

        var persons = Find(tag: "input", name: "person"); // one wanted, two match: a match index chooses
        Assert.Equal(new[] { "Ada", "Grace" }, persons.Select(p => p.Text));
        Assert.Null(persons.ElementAtOrDefault(3 - 1)); // match 3 is past the end
    }

    private IHtmlElement[] Find(string path = null, string id = null, string name = null, string tag = null,
        (string Name, string Value)? attribute = null, string contents = null) =>
        browser.FindElements(path, id, name, tag,
            attribute == null ? null : new[] { new HtmlAttribute { Name = attribute.Value.Name, Value = attribute.Value.Value } }, contents);

    private string Js(string expression) => (string)browser.InjectJavaScript($"var $ = id => document.getElementById(id); return {expression};");

    private string CheckedInputs() => Js("Array.from(document.querySelectorAll('input:checked'), e => e.id).join()");

    private static void SelectByText(IHtmlSelect list, string text) => ((HtmlSelectOption)list.Options.First(o => o.Text == text)).Selected = true;
}
