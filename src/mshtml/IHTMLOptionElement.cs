using System.Runtime.InteropServices;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("3050F211-98B5-11CF-BB82-00AA00BDCE0B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IHTMLOptionElement
	{
		[DispId(1001)]
		bool selected { get; set; }

		[DispId(1004)]
		string text { get; }
	}
}
