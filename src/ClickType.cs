/*
 * Holds the same four click kinds in the same order as ClickAction. Each member is tagged with a
 * Parameter string but no ResourceClass.
 */
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins.Dissection
{
	public enum ClickType
	{
		[EnumMarkup(Parameter = "single")]
		Single,

		[EnumMarkup(Parameter = "double")]
		Double,

		[EnumMarkup(Parameter = "hold_down")]
		Hold,

		[EnumMarkup(Parameter = "release")]
		Release
	}
}
