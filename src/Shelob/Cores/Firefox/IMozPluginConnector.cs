/*
 * Contract for a connection to a host and port, over which string requests are sent and string
 * replies returned.
 */
namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
    public interface IMozPluginConnector
    {
        string Host { get; }
        int Port { get; }
        bool IsConnected { get; }
        void Connect();
        void Disconnect();
        string Query(string request);
    }
}
