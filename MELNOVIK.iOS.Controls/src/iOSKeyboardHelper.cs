/*
 * Hides the keyboard by ending editing in the app's key window, which forces the current first
 * responder to resign.
 */
using Xamarin.Forms;

namespace MELNOVIK.iOS.Controls
{
	public class iOSKeyboardHelper : IKeyboardHelper
	{	
		public void HideKeyboard()
		{ 
			UIKit.UIApplication.SharedApplication.KeyWindow.EndEditing(true);
		}
	}
}
