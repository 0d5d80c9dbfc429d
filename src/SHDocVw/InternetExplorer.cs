using System.Runtime.InteropServices;

namespace SHDocVw
{
	[Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
	[CoClass(typeof(InternetExplorerClass))]
	[ComImport]
	public interface InternetExplorer : IWebBrowser2
	{
	}

	[Guid("0002DF01-0000-0000-C000-000000000046")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class InternetExplorerClass
	{
	}
}
