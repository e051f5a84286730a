/*
 * Takes the plugin's current activity and asks its input method manager to hide the keyboard bound
 * to its decor view's window.
 */
using Android.Content;
using Android.Views.InputMethods;
using Plugin.CurrentActivity;

namespace MELNOVIK.Droid
{
    /// <summary>
    /// Hides the soft keyboard of the current activity's window.
    /// </summary>
    public class KeyboardHelper : IKeyboardHelper
    {
        public void HideKeyboard()
        {
            var activity = CrossCurrentActivity.Current.Activity;
            // Without a current activity there is no window to hide from.
            if (activity == null)
                return;
            var inputMethodManager = activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
            inputMethodManager?.HideSoftInputFromWindow(activity.Window.DecorView.WindowToken, HideSoftInputFlags.None);
        }
    }
}
