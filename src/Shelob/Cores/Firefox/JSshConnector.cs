using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using BelveNex.Plugins;
using BelveNex.Resources.Plugins.Web;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
    public class JSshConnector : IMozPluginConnector
    {
        protected const string DefaultHost = "127.0.0.1";
        protected const int DefaultPort = 9997;

        public JSshConnector() : this(DefaultHost, DefaultPort)
        {
        }

        ~JSshConnector()
        {
            Dispose();
        }

        public JSshConnector(string host, int port)
        {
            Host = host;
            Port = port;
            mSocket = null;
            mInput = null;
            mWriter = null;
        }

        public string Host { get; protected set; }
        public int Port { get; protected set; }

        public bool IsConnected
        {
            get { return mSocket != null; }
        }

        private Socket mSocket;
        private NetworkStream mInput;
        private StreamWriter mWriter;

        public void Connect()
        {
            if (mSocket != null)
                Disconnect();
            mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
            {
                Blocking = true
            };
            try
            {
                mSocket.Connect(Host, Port);
                mInput = new NetworkStream(mSocket);
                mWriter = new StreamWriter(new NetworkStream(mSocket));
            }
            catch (SocketException ex)
            {
                Disconnect();
                throw new ActivityException(BrowserError.CannotConnectToBrowser,
                    R.ErrorBrowserConnectFailed_f, ex.Message);
            }
            GetResponse();
        }

        public void Disconnect()
        {
            if (mSocket != null)
            {
                try
                {
                    try
                    {
                        if (mWriter != null)
                            mWriter.Close();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    mWriter = null;
                }
                try
                {
                    try
                    {
                        if (mInput != null)
                            mInput.Close();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    mInput = null;
                }
                try
                {
                    try
                    {
                        if (mSocket != null)
                            mSocket.Close();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    mSocket = null;
                }
            }
        }

        public void Dispose()
        {
            Disconnect();
        }

        protected string GetResponse()
        {
            var builder = new StringBuilder();
            var buffer = new byte[512];
            var chars = new char[512];
            var decoder = Encoding.UTF8.GetDecoder();
            string response;
            while (true)
            {
                var bytesRead = mInput.Read(buffer, 0, buffer.Length);
                if (bytesRead == 0)
                    throw new ActivityException(BrowserError.BrowserNotConnected, R.ErrorBrowserNotConnected);
                builder.Append(chars, 0, decoder.GetChars(buffer, 0, bytesRead, chars, 0));
                if (builder.Length >= 2 && builder.ToString(builder.Length - 2, 2) == "> ")
                {
                    builder.Length -= builder.Length > 2 && builder[builder.Length - 3] == '\n' ? 3 : 2;
                    break;
                }
            }
            response = builder.ToString();
            if (response.StartsWith("uncaught exception: "))
            {
                throw new ActivityException(BrowserError.BrowserAutomation, R.ErrorBrowserAutomation);
            }
            return response;
        }

        protected void SendRequest(string request)
        {
            if (mSocket == null)
                throw new ActivityException(BrowserError.BrowserNotConnected, R.ErrorBrowserNotConnected);
            mWriter.WriteLine(request);
            mWriter.Flush();
        }

        public string Query(string request)
        {
            lock (this)
            {
                SendRequest(request);
                return GetResponse();
            }
        }
    }

    public class RcConnector : IMozPluginConnector
    {
        protected const string ErrorPrefix = "$ERR: ";
        protected const string DefaultHost = "127.0.0.1";
        protected const int DefaultPort = 32000;

        public RcConnector() : this(DefaultHost, DefaultPort)
        {
        }

        ~RcConnector()
        {
            Dispose();
        }

        public RcConnector(string host, int port)
        {
            Host = host;
            Port = port;
            mSocket = null;
            mInput = null;
            mWriter = null;
        }

        public string Host { get; protected set; }
        public int Port { get; protected set; }

        public bool IsConnected
        {
            get { return mSocket != null; }
        }

        private Socket mSocket;
        private NetworkStream mInput;
        private StreamWriter mWriter;

        public void Connect()
        {
            if (mSocket != null)
                Disconnect();
            mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
            {
                Blocking = true
            };
            try
            {
                mSocket.Connect(Host, Port);
                mInput = new NetworkStream(mSocket);
                mWriter = new StreamWriter(new NetworkStream(mSocket));
            }
            catch (SocketException ex)
            {
                Disconnect();
                throw new ActivityException(BrowserError.CannotConnectToBrowser,
                    R.ErrorBrowserConnectFailed_f, ex.Message);
            }
            GetResponse();
        }

        public void Disconnect()
        {
            if (mSocket != null)
            {
                try
                {
                    try
                    {
                        if (mWriter != null)
                            mWriter.Close();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    mWriter = null;
                }
                try
                {
                    try
                    {
                        if (mInput != null)
                            mInput.Close();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    mInput = null;
                }
                try
                {
                    try
                    {
                        if (mSocket != null)
                            mSocket.Close();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    mSocket = null;
                }
            }
        }

        public void Dispose()
        {
            Disconnect();
        }

        protected string GetResponse()
        {
            var builder = new StringBuilder();
            var buffer = new byte[512];
            var chars = new char[512];
            var decoder = Encoding.UTF8.GetDecoder();
            string response;
            while (true)
            {
                var bytesRead = mInput.Read(buffer, 0, buffer.Length);
                if (bytesRead == 0)
                    throw new ActivityException(BrowserError.BrowserNotConnected, R.ErrorBrowserNotConnected);
                builder.Append(chars, 0, decoder.GetChars(buffer, 0, bytesRead, chars, 0));
                if (builder.Length >= 2 && builder.ToString(builder.Length - 2, 2) == "> ")
                {
                    builder.Length -= builder.Length > 2 && builder[builder.Length - 3] == '\n' ? 3 : 2;
                    break;
                }
            }
            response = builder.ToString();
            if (response.StartsWith(ErrorPrefix))
            {
                throw new ActivityException(BrowserError.BrowserAutomation, R.ErrorBrowserAutomation);
            }
            return response;
        }

        protected void SendRequest(string request)
        {
            if (mSocket == null)
                throw new ActivityException(BrowserError.BrowserNotConnected, R.ErrorBrowserNotConnected);
            mWriter.WriteLine(request);
            mWriter.Flush();
        }

        public string Query(string request)
        {
            lock (this)
            {
                SendRequest(request);
                return GetResponse();
            }
        }
    }

    internal static class StringExtensions
    {
        public static string QuoteAndEscape(this string str)
        {
            if (str == null)
                return null;
            var retval = str.Replace(@"\", @"\\").Replace("\n", @"\n").Replace("\r", @"\r");
            return "\"" + retval.Replace("\"", "\\\"") + "\"";
        }
    }
}
