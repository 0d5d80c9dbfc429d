using System.Collections;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Runtime.InteropServices;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("3050F21F-98B5-11CF-BB82-00AA00BDCE0B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IHTMLElementCollection : IEnumerable
	{
		[DispId(1500)]
		int length { get; }

		[DispId(0)]
		dynamic item([Optional] object name, [Optional] object index);

		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
		new IEnumerator GetEnumerator();
	}
}
