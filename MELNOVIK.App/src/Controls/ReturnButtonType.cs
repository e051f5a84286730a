/*
 * Names six return button choices, None among them, with default values zero to five.
 */
namespace MELNOVIK.Controls
{
	public enum ReturnButtonType
	{
		Go,
		Next,
		Done,
		Send,
		None,
		Search,
	}
}
