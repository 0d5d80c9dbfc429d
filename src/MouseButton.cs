/*
 * Mouse buttons with Parameter strings and LabelResource keys, numbered Left 0, Right 1 and Middle
 * 2. The Middle member is tagged "center", so its name and its Parameter differ.
 */
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins.Dissection
{
	public enum MouseButton
	{
		[EnumMarkup(LabelResource = "EnumLabelMouseButtonLeft", ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R), Parameter = "left")]
		Left,

		[EnumMarkup(LabelResource = "EnumLabelMouseButtonRight", ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R), Parameter = "right")]
		Right,

		[EnumMarkup(LabelResource = "EnumLabelMouseButtonCenter", ResourceClass = typeof(global::BelveNex.Resources.Plugins.Dissection.R), Parameter = "center")]
		Middle
	}
}
