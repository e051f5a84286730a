namespace MELNOVIK.Controls
{
	/// <summary>
	/// Only top and bottom are defined. There are no side edges.
	/// </summary>
	public enum Edge
	{
		Top,
		Bottom,
	}

	public static class EdgeExtensions
	{
		/// <summary>
		/// The safe-area inset of the edge, from App.SafeAreaInsets (zero until the platform sets it).
		/// </summary>
		public static double SafeInsetSize(this Edge edge)
		{
			return edge == Edge.Top ? App.SafeAreaInsets.Top : App.SafeAreaInsets.Bottom;
		}
	}
}
