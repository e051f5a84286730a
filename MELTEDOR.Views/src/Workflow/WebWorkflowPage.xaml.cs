/*
 * Hosts a web view whose start address and navigation decisions come from a
 * VmMeltedorWebWorkflowBase set as binding context. The constructor sizes the top spacer, hooks
 * the page and web view events and switches the soft keyboard to resize mode; CleanupPage undoes
 * these. Each navigation is put to the view model, and one approved only after an asynchronous
 * wait is cancelled and then restarted. The back button is passed to an ICancelable view model
 * when there is one.
 */
namespace MELTEDOR.Views.Workflow;

public partial class WebWorkflowPage : ContentPage, MELNOVIK.ViewModels.IPageLifetime
{
    public WebWorkflowPage()
    {
        InitializeComponent();

        if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS)
        {
            var insets = MELNOVIK.App.SafeAreaInsets;
            // A zero top inset falls back to the same 20 used on other platforms.
            if (insets.Top == 0)
            {
                PseudoStatusBar.HeightRequest = 20;
            }
            else
            {
                PseudoStatusBar.HeightRequest = insets.Top;
            }
        }
        else
        {
            // we don't enforce a NotchStatusBar for Android, since the statusbar is already available
            PseudoStatusBar.HeightRequest = 20;
        }

        // These handlers stay attached until CleanupPage removes them.
        this.BindingContextChanged += Page_BindingContextChanged;
        WebView.Navigating += WebView_Navigating;
        WebView.Navigated += WebView_Navigated;

        // wir wollen, dass sich der Layout nach oben "verschiebt", wenn die Tastatur eingeblendet wird
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current, Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
    }

    /// <summary>
    /// To unregister all Event listeners.
    /// </summary>
    public void CleanupPage()
    {
        // Pan replaces the Resize mode set in the constructor.
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current, Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan);

        this.BindingContextChanged -= Page_BindingContextChanged;
        WebView.Navigating -= WebView_Navigating;
        WebView.Navigated -= WebView_Navigated;

        // just to be on the safe side
        BindingContext = null;
    }

    private void Page_BindingContextChanged(object? sender, EventArgs e)
    {
        if (BindingContext is MELTEDOR.ViewModels.VmMeltedorWebWorkflowBase vm)
        {
            // Each new view model of this type reloads the web view from its InitialUri.
            WebView.Source = vm.InitialUri;
        }
    }

    /// <summary>
    /// URL approved asynchronously, so its restarted navigation passes once without asking the view
    /// model again.
    /// </summary>
    private string? _approvedUrl;

    private async void WebView_Navigating(object? sender, WebNavigatingEventArgs e)
    {
        if (BindingContext is MELTEDOR.ViewModels.VmMeltedorWebWorkflowBase vmx)
        {
            if (_approvedUrl != null && _approvedUrl == e.Url)
            {
                // Cleared after one match, so a later visit to the same URL is checked again.
                _approvedUrl = null;
                return;
            }
            var t = vmx.OnNavigating(e);
            if (t.IsCompleted)
            {
                // A synchronous answer can still decide the pending navigation directly.
                e.Cancel = !t.Result;
                return;
            }
            // Hold the navigation until the view model answers; an allowed one is started again.
            e.Cancel = true;
            var r = await t;
            if (r)
            {
                // Set before the source so the Navigating event this raises matches it.
                _approvedUrl = e.Url;
                WebView.Source = e.Url;
            }
        }
    }

    private async void WebView_Navigated(object? sender, WebNavigatedEventArgs e)
    {
        if (BindingContext is MELTEDOR.ViewModels.VmMeltedorWebWorkflowBase vm)
        {
            vm.OnNavigated(e);
        }
    }

    protected override bool OnBackButtonPressed()
    {
        if (BindingContext is MELNOVIK.ViewModels.ICancelable vm)
        {
            vm.Cancel();
            // Returning true consumes the back press, leaving the page to the view model's Cancel.
            return true;
        }

        return base.OnBackButtonPressed();
    }
}
