using System;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.InternetExplorer
{
	/// <summary>
	/// Object representing an IE HTML element with no direct object representation.
	/// This object serves as a basic HTML element representation.
	/// </summary>
	internal class HtmlGenericElement:
		HtmlElement
	{
	}
}
