
/*
 * Declares a callback signature that receives only the sender, with no event arguments.
 */
namespace BelveNex.Plugins.Dissection.Shelob.Adapters
{
    public delegate void DocumentLoadedHandler(object sender);
}
