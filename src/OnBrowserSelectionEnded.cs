/*
 * Handler signature for the end of a browser selection, taking the sender and a
 * BrowserSelectionEndedEventArgs.
 */
namespace BelveNex.Plugins.Dissection
{
    public delegate void OnBrowserSelectionEnded(object sender, BrowserSelectionEndedEventArgs args);
}
