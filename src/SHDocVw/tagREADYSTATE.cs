/*
 * Ready states reported by IWebBrowser2.ReadyState, numbered 0 (uninitialized) through 4
 * (complete).
 */
using System.Runtime.InteropServices;

namespace SHDocVw
{
	[TypeIdentifier("eab22ac0-30c1-11cf-a7eb-0000c05bae0b", "SHDocVw.tagREADYSTATE")]
	public enum tagREADYSTATE
	{
		READYSTATE_UNINITIALIZED,
		READYSTATE_LOADING,
		READYSTATE_LOADED,
		READYSTATE_INTERACTIVE,
		READYSTATE_COMPLETE
	}
}
