/*
 * Declares a late-bound select element with two calls: FireEvent raises a named event, with an
 * event object that may be left out, and item, the default member, returns an entry as an
 * IDispatch object.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
	[Guid("3050F531-98B5-11CF-BB82-00AA00BDCE0B")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("item")]
	[ComImport]
	public interface DispHTMLSelectElement
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(-2147417006)]
		bool FireEvent([In][MarshalAs(UnmanagedType.BStr)] string bstrEventName, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object pvarEventObject);

		/// <summary>
		/// Name and index are optional VARIANTs passed by value, unlike Navigate2's ref arguments.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(0)]
		object item([In][Optional][MarshalAs(UnmanagedType.Struct)] object name, [In][Optional][MarshalAs(UnmanagedType.Struct)] object index);
	}
}
