/*
 * Declares a callback signature taking the sender and a BrowserReadyArgs payload.
 */
namespace BelveNex.Plugins.Dissection.Shelob
{
    public delegate void BrowserReadyHandler(object sender, BrowserReadyArgs args);
}
