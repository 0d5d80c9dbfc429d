/*
 * Empty event data, raised by FirefoxBrowser once a navigation finishes loading.
 */
using System;

namespace BelveNex.Plugins.Dissection.Shelob {
	public class BrowserReadyArgs : EventArgs {
		public BrowserReadyArgs()
			: base() {
		}

	}
}
