using OpenQA.Selenium;
using OpenQA.Selenium.Remote;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Wrappers;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium
{
    public struct BrowserInfo
    {
        public byte Bitness { get; set; }
        public string Version { get; set; }
    }

    public class ExtensionInfo
    {
        public BrowserType BrowserType { get; set; }
        public DateTime LastWriteTime { get; set; }
        public DateTime LastRequestDate { get; set; }
    }

    public class SessionData
    {
        public List<ExtensionInfo> Extensions { get; set; } = new List<ExtensionInfo>();
        public BrowserType BrowserType { get; set; }
        public string ServiceUrl { get; set; }
        public string SessionId { get; set; }
        public int DriverProcessId { get; set; }
        public Dictionary<string, int> WindowHandles { get; set; } = new Dictionary<string, int>();
    }

    internal class SeleniumRemoteDriver : RemoteWebDriver
    {
        public static readonly object Lock = new object();
        public static string SessionID = string.Empty;

        public SeleniumRemoteDriver(ICommandExecutor commandExecutor, ICapabilities capabilities)
            : base(commandExecutor, capabilities) { }

        protected override Response Execute(string driverCommandToExecute, Dictionary<string, object> parameters)
        {
            if (driverCommandToExecute == DriverCommand.NewSession && !string.IsNullOrWhiteSpace(SessionID))
            {
                return new Response
                {
                    SessionId = SessionID,
                    Status = WebDriverResult.Success,
                    Value = new Dictionary<string, object>()
                };
            }
            return base.Execute(driverCommandToExecute, parameters);
        }
    }

    internal class CustomHttpCommandExecutor : HttpCommandExecutor
    {
        public CustomHttpCommandExecutor(Uri addressOfRemoteServer, TimeSpan timeout)
            : base(addressOfRemoteServer, timeout) => this.SetW3CCommandInfoRepository();

        public CustomHttpCommandExecutor(Uri addressOfRemoteServer, TimeSpan timeout, bool enableKeepAlive)
            : base(addressOfRemoteServer, timeout, enableKeepAlive) => this.SetW3CCommandInfoRepository();

        private void SetW3CCommandInfoRepository()
        {
            try
            {
                FieldInfo w3cFieldInfo = this.GetType().BaseType.GetField("commandInfoRepository", BindingFlags.NonPublic | BindingFlags.Instance);
                w3cFieldInfo.SetValue(this, new W3CWireProtocolCommandInfoRepository());
            }
            catch (Exception) { }
        }
    }
}
