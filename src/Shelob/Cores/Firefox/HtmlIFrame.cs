
/*
 * Wraps an iframe; Document registers contentWindow.document as a new document wrapper.
 */
namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	internal class HtmlIFrame : HtmlElement, IHtmlIFrame
	{
		public IHtmlDocument Document
		{
			get { return DomNode.Create(JsId + "." + "contentWindow.document", mCh) as IHtmlDocument; }
		}
	}
}
