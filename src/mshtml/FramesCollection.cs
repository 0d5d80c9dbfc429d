using System.Runtime.InteropServices;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("332C4426-26CB-11D0-B483-00C04FD90119")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface FramesCollection
	{
		[DispId(0)]
		object item(ref object pvarIndex);

		[DispId(1001)]
		int length { get; }
	}
}
