
namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	internal class HtmlTableHeaderCell : HtmlTableCell, IHtmlTableHeaderCell
	{
	}
}
