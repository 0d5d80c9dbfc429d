using System;

namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IBrowser : IDisposable
    {
        event BrowserReadyHandler BrowserReady;

        IHtmlDocument Document { get; }
        void NavigateTo(string url);
        string Source { get; }
        bool IsBusy();
        void Close();
    }
}
