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
}
