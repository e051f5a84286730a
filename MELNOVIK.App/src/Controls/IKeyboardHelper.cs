/*
 * Declares one platform-neutral call for dismissing the on-screen keyboard.
 */
namespace MELNOVIK.Controls
{
	public interface IKeyboardHelper
	{
		void HideKeyboard();
	}
}
