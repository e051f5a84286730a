/*
 * Code-behind for a modal page with email and password entries. The constructor turns on Android
 * pan mode for the keyboard, turns off the iOS safe area, sizes a pseudo status bar for each
 * platform, and chains the email entry to the password entry. Focus handlers are attached in
 * OnAppearing and removed in OnDisappearing, so they run only while the page is visible. Focusing
 * either entry slides the centered layout up, and unfocusing slides it back.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using MELNOVIK.Ioc;
using MELNOVIK.ViewModels;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;

namespace MELTEDOR.Views
{
    [global::Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Views/NewPwdExpiredPage.xaml")]
    [global::Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
    public partial class NewPwdExpiredPage : MELNOVIK.Controls.ModalPage, IPageLifetime
    {
        public NewPwdExpiredPage()
        {
            InitializeComponent();
            
            Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current, WindowSoftInputModeAdjust.Pan);

            this.On<iOS>().SetUseSafeArea(false);
            if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS)
            {
                // On iOS the header height is 30 when IsIphoneXDevice returns true and 20
                // otherwise.
                updateValuesForHeaderAndFooter(SimpleIoc.Default.GetInstance<MELNOVIK.Controls.IDeviceInfo>().IsIphoneXDevice() ? 30 : 20, SimpleIoc.Default.GetInstance<MELNOVIK.Controls.IDeviceInfo>().IsIphoneXDevice() ? 30 : 0);
            }
            else
            {
                // Other platforms get a zero-height pseudo status bar.
                updateValuesForHeaderAndFooter(0, 0);
            }

            EmailEntry.NextView = PasswordEntry;
            EmailEntry.ReturnButton = MELNOVIK.Controls.ReturnButtonType.Search;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // These subscriptions are undone in OnDisappearing. Without that, each reappearance
            // would add another copy of every handler.
            EmailEntry.Focused += InputFocused;
            PasswordEntry.Focused += InputFocused;
            EmailEntry.Unfocused += InputUnfocused;
            PasswordEntry.Unfocused += InputUnfocused;

            SimpleIoc.Default.GetInstance<MELNOVIK.IKeyboardHelper>().HideKeyboard();
        }

        void InputFocused(object sender, System.EventArgs args)
        {
            // Pan mode is set on the whole application, so it is applied again on each focus in
            // case it was changed after the constructor ran.
            Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current, WindowSoftInputModeAdjust.Pan);

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Moves the layout 200 units up over 50 ms, on the main thread.
                await CenteredStackLayout.TranslateTo(0, -200, 50);
            });
        }

        void InputUnfocused(object sender, System.EventArgs args)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Returns the layout to its untranslated position.
                await CenteredStackLayout.TranslateTo(0, 0, 50);
            });
        }

        public void updateValuesForHeaderAndFooter(double headerValue, double footerValue)
        {
            PseudoStatusBar.HeightRequest = headerValue;
        }

        public void CleanupPage()
        {
            // Setting BindingContext to null detaches the page's bindings from its view model.
            BindingContext = null;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            EmailEntry.Focused -= InputFocused;
            PasswordEntry.Focused -= InputFocused;
            EmailEntry.Unfocused -= InputUnfocused;
            PasswordEntry.Unfocused -= InputUnfocused;

            SimpleIoc.Default.GetInstance<MELNOVIK.IKeyboardHelper>().HideKeyboard();
        }
    }
}
