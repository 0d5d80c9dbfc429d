using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Browser;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Plugins.Dissection.Shelob.Cores.Firefox;
using Xunit;

public class BrowserLegacyActionTests
{
    [Fact]
    public void EachLegacyBrowserStepIsDescribedAndSavedSoThatItLoadsBackTheSame()
    {
        var ids = Program.Actions.Single(a => a.Tag == "ambrowser").Activities.Select(a => a.Id).ToList();
        Assert.Equal(11, ids.Count);

        var described = ids.Select(id => Program.Describe($"<AMBROWSER ACTIVITY=\"{id}\" SESSIONNAME=\"s\" HTMLID=\"x\" URL=\"http://127.0.0.1/\" BROWSER=\"firefox\" RESULTVARIABLE=\"v\" />")).ToList();

        Assert.Equal("Close the browser of session \"s\"", described[ids.IndexOf("close")].Tagline);
        Assert.Equal(11, described.Select(d => d.Tagline).Distinct().Count());
        foreach (var (tagline, saved) in described)
            Assert.Equal((tagline, saved), Program.Describe(saved));
    }

    [Theory]
    [InlineData("<AMBROWSER ACTIVITY=\"open\" URL=\"http://127.0.0.1/\" />", BrowserType.InternetExplorer)]
    [InlineData("<AMBROWSER ACTIVITY=\"open\" URL=\"http://127.0.0.1/\" WAIT=\"NO\" />", BrowserType.DefaultBrowser)]
    [InlineData("<AMBROWSER ACTIVITY=\"open\" BROWSER=\"firefox\" WAIT=\"NO\" />", BrowserType.Firefox)]
    public void OpenChoosesTheBrowserOfOldStepsWithoutOne(string step, BrowserType expected)
    {
        var p = AmlParam.Parse(step);
        var binder = new OpenBinder();
        binder.Load(p, new HostContext(new BrowserLegacyAction().GetActivity("open")));
        Assert.Equal(expected, binder.BrowserType);
    }

    [Fact]
    public void ConnectingToAJSshPortThatAnswersNothingRaisesCannotConnect()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        var connector = new JSshConnector("127.0.0.1", port);
        var error = Assert.Throws<ActivityException>(() => connector.Connect());
        Assert.Equal(BrowserError.CannotConnectToBrowser, error.Code);
        Assert.False(connector.IsConnected);
    }

    [Fact]
    public void AQueryGivesTheAnswerBeforeThePromptAndFailsOnceTheBrowserHasClosedTheConnection()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        foreach (var connector in new IMozPluginConnector[] { new JSshConnector("127.0.0.1", port), new RcConnector("127.0.0.1", port) })
        {
            var browser = Task.Run(() => // answers the greeting and one query, then closes the connection
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var (reader, writer) = (new StreamReader(client.GetStream()), new StreamWriter(client.GetStream()) { AutoFlush = true });
                    writer.Write("Welcome!\n\n> ");
                    reader.ReadLine();
                    writer.Write("4\n> ");
                    reader.ReadLine();
                }
            });
            connector.Connect();
            Assert.Equal("4", connector.Query("2+2"));
            var query = Task.Run(() => connector.Query("document.title"));
            Assert.True(((IAsyncResult)query).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10)));
            Assert.Equal(BrowserError.BrowserNotConnected, ((ActivityException)query.Exception.InnerException).Code);
            browser.Wait();
        }
        listener.Stop();
    }

    [Fact]
    public void BrowserTypesHaveNamesAndOnlyIeAndFirefoxAreAutomatedByTheLegacyAdapters()
    {
        Assert.Equal(new[] { BrowserType.InternetExplorer, BrowserType.Firefox },
            new[] { BrowserType.DefaultBrowser, BrowserType.InternetExplorer, BrowserType.Firefox, BrowserType.Chrome, BrowserType.Edge }.Where(BrowserAdapter.SupportsAutomation).ToArray());
        Assert.Equal("Mozilla Firefox", BrowserAdapter.GetName(BrowserType.Firefox));
        Assert.NotEqual(BrowserAdapter.GetName(BrowserType.Chrome), BrowserAdapter.GetName(BrowserType.Edge));
        Assert.Equal(BrowserError.BrowserUnsupported, Assert.Throws<ActivityException>(() => BrowserAdapter.GetName((BrowserType)0)).Code);
        Assert.Equal(BrowserError.BrowserUnsupported, Assert.Throws<ActivityException>(() => BrowserAdapter.Create(BrowserType.Chrome)).Code);
    }
}
