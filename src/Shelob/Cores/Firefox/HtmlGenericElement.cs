
/*
 * Fallback wrapper DomNode.Create builds for any unmapped node name.
 */
namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	internal class HtmlGenericElement : HtmlElement
	{
	}
}
