using System.Runtime.InteropServices;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("626FC520-A41E-11CF-A731-00A0C9082637")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IHTMLDocument
	{
	}
}
