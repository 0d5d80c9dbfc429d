using System;

namespace BelveNex.Plugins.Dissection.Shelob
{
    /// <summary>
    /// Common contract for browser cores. Implementations hold native browser resources, so callers
    /// must dispose them.
    /// </summary>
    public interface IBrowser : IDisposable
    {
        event BrowserReadyHandler BrowserReady;

        /// <summary>
        /// Gets the document in browser.
        /// </summary>
        IHtmlDocument Document { get; }

        /// <summary>
        /// Navigates browser to the URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        void NavigateTo(string url);

        /// <summary>
        /// Gets the HTML source of document loaded in browser.
        /// </summary>
        string Source { get; }

        /// <summary>
        /// Determines whether browser is busy.
        /// </summary>
        /// <returns></returns>
        bool IsBusy();

        /// <summary>
        /// Closes the browser.
        /// </summary>
        void Close();
    }
}
