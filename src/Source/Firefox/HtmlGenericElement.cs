using BelveNex.Plugins.Dissection.Shelob.Cores.Firefox.Events;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	internal class HtmlGenericElement : HtmlElement
	{
	}
}
