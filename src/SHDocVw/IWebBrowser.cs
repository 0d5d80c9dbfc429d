using System.Runtime.InteropServices;

namespace SHDocVw
{
	[TypeIdentifier]
	[Guid("EAB22AC1-30C1-11CF-A7EB-0000C05BAE0B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IWebBrowser
	{
	}
}
