using System.Runtime.InteropServices;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("332C4427-26CB-11D0-B483-00C04FD90119")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IHTMLWindow2
	{
		[DispId(1151)]
		IHTMLDocument2 document { get; }

		[DispId(1165)]
		object execScript(string code, string language = "JScript");
	}
}
