using System;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.InternetExplorer
{
	/// <summary>
	/// Object representing an IE &lt;TABLE-CELL&gt; element.
	/// This object supports the derivative <see cref="IHtmlTableHeaderCell"/>.
	/// </summary>
	internal class HtmlTableHeaderCell :
		HtmlTableCell, IHtmlTableHeaderCell
	{
	}
}
