using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BelveNex.Plugins.Dissection.Shelob.Adapters;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using BelveNex.Plugins.Utilities;
using Xunit;

/// <summary>
/// The pages in tests/pages, served here on 127.0.0.1 and localhost (two domains) for the Chromium tests, and the
/// helpers those tests share.
/// </summary>
public static class TestPages
{
    public static readonly int Port = FreePort();

    static TestPages()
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

    public static string Url(string host, string page) => $"http://{host}:{Port}/{page}";

    public static void Load(SeleniumAdapter browser, string url)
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

    public static void WaitFor(Func<bool> condition) =>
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
