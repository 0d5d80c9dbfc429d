/*
 * Decides from an accessibility object's Role alone whether a given action can be performed on it.
 * Each action is accepted for a fixed set of roles, and MoveMouseTo is accepted for any object. An
 * action the switch does not name, or a role outside that action's set, yields false. No other
 * property of the object is read.
 */
using System.Runtime.InteropServices;
using BelveNex.Plugins.ActiveAccessibility;

namespace BelveNex.Plugins.Dissection {
	[ComVisible(false)]
	public static class AAObjectExtension {

		/// <summary>
		/// Report if a target ActiveAccessibility object supports the supplied action.
		/// </summary>
		/// <param name="obj">The target object to examine</param>
		/// <param name="action">The action the user is attempting to perform.</param>
		/// <returns>True if and only of the object supports the requested action.</returns>
		public static bool SupportsAction(this AAObject obj, AAAction action) {
			// Each case either returns true on a role match or breaks out to the shared false
			// result below.
			switch (action) {
				case AAAction.MoveMouseTo:
					return true;
				// Check is accepted only for check buttons and radio buttons.
				case AAAction.Check:
					if (obj.Role == ROLE.CHECKBUTTON) return true;
					if (obj.Role == ROLE.RADIOBUTTON) return true;
					break;
				// The three list actions share one rule and apply to the list container
				// (ROLE.LIST), not to its items.
				case AAAction.GetSelectedListItem:
				case AAAction.LoopListItems:
				case AAAction.SetSelectedListItem:
					if (obj.Role == ROLE.LIST) return true;
					break;
				// The three tree actions likewise apply to the outline container (ROLE.OUTLINE)
				// rather than to individual outline items.
				case AAAction.GetSelectedTreeItem:
				case AAAction.LoopTreeItems:
				case AAAction.SetSelectedTreeItem:
					if (obj.Role == ROLE.OUTLINE) return true;
					break;
				// GetText covers the widest set of roles; for example, an object with
				// ROLE.PUSHBUTTON or ROLE.IPADDRESS returns true here.
				case AAAction.GetText:
					if (obj.Role == ROLE.LISTITEM) return true;
					if (obj.Role == ROLE.CHECKBUTTON) return true;
					if (obj.Role == ROLE.STATICTEXT) return true;
					if (obj.Role == ROLE.TEXT) return true;
					if (obj.Role == ROLE.PROPERTYPAGE) return true;
					if (obj.Role == ROLE.PUSHBUTTON) return true;
					if (obj.Role == ROLE.COMBOBOX) return true;
					if (obj.Role == ROLE.TITLEBAR)
						return true;
					if (obj.Role == ROLE.COLUMNHEADER)
						return true;
					if (obj.Role == ROLE.LINK)
						return true;
					if (obj.Role == ROLE.RADIOBUTTON)
						return true;
					if (obj.Role == ROLE.PAGETAB)
						return true;
					if (obj.Role == ROLE.MENUITEM)
						return true;
					if (obj.Role == ROLE.OUTLINEITEM)
						return true;
					if (obj.Role == ROLE.IPADDRESS)
						return true;
					break;

				// Press covers buttons and clickable items, including drop lists, links, tabs,
				// graphics and text.
				case AAAction.Press:
					if (obj.Role == ROLE.PUSHBUTTON) return true;
					if (obj.Role == ROLE.COLUMNHEADER) return true;
					if (obj.Role == ROLE.OUTLINEITEM) return true;
					if (obj.Role == ROLE.BUTTONDROPDOWN) return true;
					if (obj.Role == ROLE.BUTTONDROPDOWNGRID) return true;
					if (obj.Role == ROLE.DROPLIST) return true;
					if (obj.Role == ROLE.LISTITEM) return true;
					if (obj.Role == ROLE.BUTTONDROPDOWN) return true;
					if (obj.Role == ROLE.LINK) return true;
					if (obj.Role == ROLE.PAGETAB) return true;
					if (obj.Role == ROLE.TEXT) return true;
					if (obj.Role == ROLE.GRAPHIC) return true;
					if (obj.Role == ROLE.SPLITBUTTON) return true;
					if (obj.Role == ROLE.OUTLINEBUTTON) return true;

					break;
				// Select applies to items, not containers, so Select on a ROLE.LIST object falls
				// through to false.
				case AAAction.Select:
					if (obj.Role == ROLE.LISTITEM) return true;
					if (obj.Role == ROLE.OUTLINEITEM) return true;
					break;
				// SetText is close to GetText but not identical: it accepts CELL, and it rejects
				// STATICTEXT, PROPERTYPAGE and IPADDRESS.
				case AAAction.SetText:
					if (obj.Role == ROLE.PUSHBUTTON) return true;
					if (obj.Role == ROLE.COMBOBOX) return true;
					if (obj.Role == ROLE.TITLEBAR) return true;
					if (obj.Role == ROLE.COLUMNHEADER) return true;
					if (obj.Role == ROLE.LINK) return true;
					if (obj.Role == ROLE.LISTITEM) return true;
					if (obj.Role == ROLE.CHECKBUTTON) return true;
					if (obj.Role == ROLE.RADIOBUTTON) return true;
					if (obj.Role == ROLE.PAGETAB) return true;
					if (obj.Role == ROLE.MENUITEM) return true;
					if (obj.Role == ROLE.TEXT) return true;
					if (obj.Role == ROLE.OUTLINEITEM) return true;
					if (obj.Role == ROLE.CELL) return true;
					break;
			}
			// Reached for every unmatched role and for any action not handled above.
			return false;
		}

	}
}
