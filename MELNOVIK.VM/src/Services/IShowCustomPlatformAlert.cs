/*
 * Shows a Xamarin.Forms view as a platform alert, then dismisses it.
 */
using Xamarin.Forms;

namespace MELNOVIK.Services
{
    public interface IShowCustomPlatformAlert
    {
        void ShowCustomAlert(Xamarin.Forms.View customAlertView);
        void Dismiss();
    }
}
