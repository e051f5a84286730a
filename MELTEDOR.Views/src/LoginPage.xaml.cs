/*
 * Code-behind for a modal login page: the constructor loads the XAML, sets Android keyboard pan
 * mode, turns off the iOS safe area, sizes the footer by platform and device, and chains the
 * username entry to the password entry. Any setup exception is shown in an alert instead of being
 * thrown. When the page disappears it clears a shared loading flag and hides the keyboard.
 */
using System;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using MELNOVIK;
using MELNOVIK.Controls;
using MELNOVIK.Ioc;
using MELNOVIK.ViewModels;
using AndroidSpecific = Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;

namespace MELTEDOR.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LoginPage : ModalPage, IPageLifetime {

    public LoginPage() {
        try {
            InitializeComponent();
            // With pan mode the window shifts to keep the focused entry visible rather than
            // resizing.
            AndroidSpecific.Application.SetWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current, AndroidSpecific.WindowSoftInputModeAdjust.Pan);
            On<iOS>().SetUseSafeArea(false);

            if (Microsoft.Maui.Devices.DeviceInfo.Platform == DevicePlatform.iOS) {
                // On iOS the footer is 30 tall on devices the device-info service reports as
                // iPhone X, otherwise 0.
                updateValuesForHeaderAndFooter(SimpleIoc.Default.GetInstance<MELNOVIK.Controls.IDeviceInfo>().IsIphoneXDevice() ? 30 : 20,
                    SimpleIoc.Default.GetInstance<MELNOVIK.Controls.IDeviceInfo>().IsIphoneXDevice() ? 30 : 0);
            } else {
                updateValuesForHeaderAndFooter(0, 0);
            }

            UserNameEntry.NextView = PasswordEntry;
            UserNameEntry.ReturnButton = ReturnButtonType.Next;
        } catch (Exception e) {
            DisplayAlert("Error", e.Message, "Ok");
        }
    }


    public void updateValuesForHeaderAndFooter(double headerValue, double footerValue) {
        FooterBar.HeightRequest = footerValue;
    }

    public void CleanupPage() {
        BindingContext = null;
    }

    private void UserNameEntry_OnCompleted(object sender, EventArgs e) {
    }

    private void PasswordEntry_OnCompleted(object sender, EventArgs e) {
    }

    protected override void OnDisappearing() {
        base.OnDisappearing();
        // Resets the shared loading indicator so it does not stay on after this page closes.
        MELNOVIK.VM.LoadingCheck.IsLoading = false;
        SimpleIoc.Default.GetInstance<IKeyboardHelper>().HideKeyboard();
    }
}
