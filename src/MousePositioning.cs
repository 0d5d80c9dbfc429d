/*
 * Mouse positioning choices numbered Window 0, Screen 1 and Position 2. Each is tagged with a
 * Parameter string from the Dissection resource class.
 */
using System.Windows;
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins.Dissection
{
	public enum MousePositioning
	{
		[EnumMarkup(ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R), Parameter = "window")]
		Window,

		[EnumMarkup(ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R), Parameter = "screen")]
		Screen,

		[EnumMarkup(ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R), Parameter = "position")]
		Position
	};
}
