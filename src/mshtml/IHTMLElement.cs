using System.Runtime.InteropServices;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IHTMLElement
	{
		[DispId(-2147417611)]
		void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);

		[DispId(-2147417610)]
		dynamic getAttribute(string strAttributeName, int lFlags = 0);

		[DispId(-2147417110)]
		string id { get; }

		[DispId(-2147417108)]
		string tagName { get; }

		[DispId(-2147418104)]
		IHTMLElement parentElement { get; }

		[DispId(-2147418038)]
		IHTMLStyle style { get; }

		[DispId(-2147417094)]
		dynamic document { get; }

		[DispId(-2147417088)]
		int sourceIndex { get; }

		[DispId(-2147417104)]
		int offsetLeft { get; }

		[DispId(-2147417103)]
		int offsetTop { get; }

		[DispId(-2147417100)]
		IHTMLElement offsetParent { get; }

		[DispId(-2147417086)]
		string innerHTML { get; set; }

		[DispId(-2147417085)]
		string innerText { get; set; }

		[DispId(-2147417084)]
		string outerHTML { get; }

		[DispId(-2147417079)]
		void click();
	}
}
