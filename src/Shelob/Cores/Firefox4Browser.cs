using BelveNex.Plugins.Dissection.Shelob.Cores.Firefox;
using BelveNex.Plugins.Utilities;

namespace BelveNex.Plugins.Dissection.Shelob.Cores {
	/// <summary>
	/// Requires remotter / fcport - an add-on feature in FireFox.
	/// </summary>
	internal class Firefox4Browser : FirefoxBrowser {
		protected override IMozPluginConnector CreateConnector() {
			return new RcConnector();
		}

		/// <summary>
		/// Left empty on purpose: this core injects no declarations through its connector.
		/// </summary>
		protected override void InjectDeclarations(IMozPluginConnector conn) { }
	}
}
