/*
 * Shows a page with two password entries and a pseudo status bar whose height depends on platform
 * and device type. The constructor turns on Android keyboard panning, turns off the iOS safe area
 * and sizes the bar, and ignores any exception these steps throw. On appearing, the page hides the
 * keyboard and focuses the first entry; completing each entry moves focus forward.
 */
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Microsoft.Maui.Devices;
using MELNOVIK;
using MELNOVIK.Controls;
using MELNOVIK.Ioc;
using MELNOVIK.ViewModels;

using MELTEDOR.ViewModels;

namespace MELTEDOR.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PwdExpiredPage : ModalPage, IPageLifetime
{
    public PwdExpiredPage()
    {
        try
        {
            InitializeComponent();
            // This changes the soft input mode for the whole application, not just this page.
            Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current, WindowSoftInputModeAdjust.Pan);
            On<Microsoft.Maui.Controls.PlatformConfiguration.iOS>().SetUseSafeArea(false);
            if (Microsoft.Maui.Devices.DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // iPhone X-class devices get 40 and 34, and other iOS devices get 50 and 0.
                updateValuesForHeaderAndFooter(SimpleIoc.Default.GetInstance<MELNOVIK.Controls.IDeviceInfo>().IsIphoneXDevice() ? 40 : 50, SimpleIoc.Default.GetInstance<MELNOVIK.Controls.IDeviceInfo>().IsIphoneXDevice() ? 34 : 0);
            }
            else
            {
                updateValuesForHeaderAndFooter(20, 0);
            }
        }
        catch (Exception)
        {
        }
    }

    public void updateValuesForHeaderAndFooter(double headerValue, double footerValue)
    {
        PseudoStatusBar.HeightRequest = headerValue;
    }

    public void CleanupPage()
    {
        // Clearing the binding context detaches the view model from this page's bindings.
        BindingContext = null;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        SimpleIoc.Default.GetInstance<IKeyboardHelper>().HideKeyboard();
        NewPasswordEntry.Focus();
    }

    void NewPasswordEntry_OnCompleted(System.Object sender, System.EventArgs e)
    {
        RepeatNewPasswordEntry.Focus();
    }
    void RepeatNewPasswordEntry_OnCompleted(System.Object sender, System.EventArgs e)
    {
        // Removing focus from the last entry ends the entry sequence.
        RepeatNewPasswordEntry.Unfocus();
    }
}
