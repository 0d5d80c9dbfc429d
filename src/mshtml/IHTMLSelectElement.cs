using System.Runtime.InteropServices;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("3050F244-98B5-11CF-BB82-00AA00BDCE0B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IHTMLSelectElement
	{
		[DispId(1005)]
		dynamic options { get; }

		[DispId(1010)]
		int selectedIndex { get; set; }

		[DispId(1011)]
		string value { get; set; }
	}
}
