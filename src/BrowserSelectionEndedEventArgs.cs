using System;
using BelveNex.Accessibility;
using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection {
	/// <summary>
	/// Describes what the user picked when a browser selection ends.
	/// </summary>
	public class BrowserSelectionEndedEventArgs : EventArgs {
		public BrowserSelectionEndedEventArgs() {
			// Defaults to element selection, so handlers only set Target when the selection is
			// something else.
			Target = BrowserInteractionTarget.ElementSelection;
		}
		public IWindow Window { get; set; }
		public BrowserInteractionTarget Target { get; set; }
		/// <summary>
		/// The selected element.
		/// </summary>
		public LocatedElement Element { get; set; }
		public string SessionName { get; set; }
		public string SessionTabInfo { get; set; }
		public int MatchIndex { get; set; }
		/// <summary>
		/// The table element the selected element belongs to. This may be a table element or
		/// the nearest table parent. This value may be null if the selected element doesn't belog to
		/// a table.
		/// </summary>
		public LocatedElement ParentTableElement { get; set; }
		/// <summary>
		/// The match index of the table element.
		/// </summary>
		public int ParentTableMatchIndex { get; set; }
		/// <summary>
		/// The title of the tab the selection is performed (only done for tabs).
		/// </summary>
		public string SelectedTabTitle { get; set; }
	}
}
