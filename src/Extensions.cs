using System;

namespace BelveNex.Plugins.Dissection {
	public static class Extensions {
		public static string GetHostAddress(this string target) {
			var urlToConvert = target;
			if (string.IsNullOrWhiteSpace(urlToConvert)) {
				return string.Empty;
			}
			// Prepends a scheme when none is found, so Uri can parse a bare host.
			if (urlToConvert.IndexOf("://") < 1) {
				urlToConvert = "http://" + urlToConvert;
			}
			try {
				var address = new Uri(urlToConvert).Host.ToLower();
				if (address.StartsWith("www.")) {
					address = address.Substring(4);
				}
				return address;
			} catch {
				return target;
			}
		}
	}
}
