using System.Runtime.InteropServices;

namespace mshtml
{
	[TypeIdentifier]
	[Guid("3050F55F-98B5-11CF-BB82-00AA00BDCE0B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface HTMLDocument
	{
		[DispId(1003)]
		IHTMLElementCollection all { get; }

		[DispId(1004)]
		IHTMLElement body { get; }

		[DispId(1018)]
		string readyState { get; }

		[DispId(1019)]
		FramesCollection frames { get; }

		[DispId(1025)]
		string url { get; set; }

		[DispId(1067)]
		IHTMLElement elementFromPoint(int x, int y);

		[DispId(1086)]
		IHTMLElementCollection getElementsByName(string v);

		[DispId(1087)]
		IHTMLElementCollection getElementsByTagName(string v);

		[DispId(1088)]
		IHTMLElement getElementById(string v);
	}
}
