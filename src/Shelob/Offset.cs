/*
 * Mutable pair of integer X and Y coordinates, defaulting to zero.
 */
namespace BelveNex.Plugins.Dissection.Shelob {
	public struct Offset {
		public int X { get; set; }

		public int Y { get; set; }
	}
}
