/*
 * Gives a document's parentWindow through IDispatch at DispId 1034, returned as an IHTMLWindow2
 * interface, so code holding the document reaches its window.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IHTMLDocument2 : IHTMLDocument
	{
		[DispId(1034)]
		IHTMLWindow2 parentWindow
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1034)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

}
