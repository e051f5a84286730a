using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using MELNOVIK.Services;
using MELNOVIK.Droid.Controls;
using Xamarin.Essentials;

[assembly: Dependency(typeof(ShowCustomAlert))]
namespace MELNOVIK.Droid.Controls
{
    public class ShowCustomAlert : IShowCustomPlatformAlert
    {
        Android.Views.View _nativeView;
        Android.App.Dialog _dialog;

        /// <summary>
        /// Throws if no alert has been shown yet. Only one dialog shows at a time: showing another
        /// dismisses the one before.
        /// </summary>
        public void Dismiss()
        {
            _dialog.Dismiss();
        }

        void IShowCustomPlatformAlert.ShowCustomAlert(Xamarin.Forms.View customAlertView)
        {
            // A null view shows nothing.
            if (customAlertView != null)
            {
                // The renderer is built on the application context, while the dialog below uses
                // the current activity.
                var nativeViewRenderer = Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(customAlertView, Xamarin.Essentials.Platform.CurrentActivity.ApplicationContext);

                _nativeView = nativeViewRenderer.View;

                // A dialog still showing is dismissed first, as only the latest one can be reached
                // by Dismiss.
                _dialog?.Dismiss();
                _dialog = new Android.App.Dialog(Xamarin.Essentials.Platform.CurrentActivity);

                // The title feature has to be requested before content is set, or Android throws.
                _dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
                // The back key and outside taps cannot close the popup, so it stays until Dismiss
                // is called.
                _dialog.SetCancelable(false);
                _dialog.SetContentView(_nativeView);

                var dialogWindow = _dialog.Window;
                dialogWindow.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                dialogWindow.AddFlags(WindowManagerFlags.DimBehind);
                // A transparent window background lets the custom view's own shape show over the
                // dimmed screen.
                dialogWindow.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
                dialogWindow.SetDimAmount(0.6f);
                _dialog.Show();
            }
        }
    }
}
