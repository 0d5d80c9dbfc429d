using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace SHDocVw
{
	[Guid("85CB6900-4D95-11CF-960C-0080C7F4EE85")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[CoClass(typeof(ShellWindowsClass))]
	[ComImport]
	public interface ShellWindows : IEnumerable
	{
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
		new IEnumerator GetEnumerator();
	}

	[Guid("9BA05972-F6A8-11CF-A442-00A0C90A8F39")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ShellWindowsClass
	{
	}
}
