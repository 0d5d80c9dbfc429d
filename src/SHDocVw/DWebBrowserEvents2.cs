using System.Runtime.InteropServices;

namespace SHDocVw
{
	[TypeIdentifier]
	[Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface DWebBrowserEvents2
	{
		[DispId(259)]
		void DocumentComplete([In][MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL);
	}

	public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler([In][MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL);
}
