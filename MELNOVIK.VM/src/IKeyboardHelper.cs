/*
 * Contract letting view models dismiss the platform's on-screen keyboard.
 */
namespace MELNOVIK
{
 public interface IKeyboardHelper
 {
  void HideKeyboard();
 }
}
