using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using BelveNex.Plugins.Utilities;
using Xunit;

/// <summary>
/// The base of the tests that drive Chromium through SeleniumAdapter: each test opens the browser, on the pages in
/// tests/pages, served here on 127.0.0.1 and localhost (two domains). Chromium runs only as an unprivileged user with
/// a display (README). Under Mono every browser's window handle is 0, so all share one session data file: the
/// test classes that open browsers are in the collection "Chromium", which runs one test at a time.
/// </summary>
public abstract class ChromiumTest : IDisposable
{
    protected static readonly int Port = FreePort();

    protected readonly SeleniumAdapter browser = (SeleniumAdapter)SeleniumAdapter.Create(BrowserType.Chrome);

    static ChromiumTest()
    {
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
        listener.Prefixes.Add($"http://localhost:{Port}/");
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                var page = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pages", Path.GetFileName(context.Request.Url.AbsolutePath));
                if (File.Exists(page))
                {
                    var bytes = File.ReadAllBytes(page);
                    context.Response.ContentType = "text/html";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }

    protected ChromiumTest() => browser.Open();

    public void Dispose() => browser.Dispose();

    protected void Load(string url)
    {
        using (var loaded = new ManualResetEventSlim())
        {
            DocumentLoadedHandler onLoaded = sender => loaded.Set();
            browser.DocumentLoaded += onLoaded;
            browser.NavigateTo(url);
            Assert.True(loaded.Wait(TimeSpan.FromSeconds(30)));
            browser.DocumentLoaded -= onLoaded;
        }
    }

    protected static void WaitFor(Func<bool> condition) =>
        Assert.False(new TimeConstrainedRepeater(TimeSpan.FromMilliseconds(100), TimeSpan.FromSeconds(30)).DoWhile(condition));

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
