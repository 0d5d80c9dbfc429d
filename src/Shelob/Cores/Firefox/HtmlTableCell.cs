
namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	internal class HtmlTableCell : HtmlElement, IHtmlTableCell
	{
	}
}
