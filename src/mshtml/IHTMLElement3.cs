using System.Runtime.InteropServices;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("3050F673-98B5-11CF-BB82-00AA00BDCE0B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IHTMLElement3
	{
		[DispId(-2147417006)]
		bool FireEvent(string bstrEventName, [Optional] ref object pvarEventObject);
	}
}
