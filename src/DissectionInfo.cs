using BelveNex.Plugins;
using BelveNex.Plugins.ActiveAccessibility;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Cores.Firefox;
using Microsoft.Win32.SafeHandles;
using BelveNex.Plugins.Utilities;

namespace BelveNex.Plugins.Dissection {
	/// <summary>
	/// This class holds startup information for the plugin.
	/// </summary>
	public class DissectionInfo : PluginInfo {
		public override string Group {
			get { return Resources.Plugins.Dissection.R.PluginGroup; }
		}
	}
}
