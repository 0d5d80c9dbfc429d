/*
 * Distinguishes two Gecko engine generations of Firefox, visible only inside this assembly.
 */
namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
    internal enum FirefoxVersion
    {
        Gecko1,
        Gecko2
    }
}
