using System.Runtime.InteropServices;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("3050F25E-98B5-11CF-BB82-00AA00BDCE0B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IHTMLStyle
	{
		[DispId(-2147417611)]
		void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
	}
}
