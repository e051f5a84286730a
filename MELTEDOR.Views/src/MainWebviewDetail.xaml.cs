/*
 * Shows a web view whose page loads are approved by a VmMeltedorMainWebDetailWorkflow view model
 * taken from the binding context. The view model sends new addresses through NavigateRequested,
 * which sets the web view's Source. Each load attempt goes to its OnNavigating for a yes or no,
 * and finished loads go to OnNavigated. On iOS the safe area is switched off and a pseudo status
 * bar is sized by hand.
 */
namespace MELTEDOR.Views;

using MELNOVIK.Controls;
using System;

using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using MELNOVIK.ViewModels;
using MELTEDOR.ViewModels;
using MELNOVIK.Ioc;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MainWebviewDetail : ContentPage, IPageLifetime {
	public MainWebviewDetail() {
		InitializeComponent();

		On<iOS>().SetUseSafeArea(false);

		if (DeviceInfo.Platform == DevicePlatform.iOS) {
			// The safe area is off, so the bar stands in for the status bar: 30 when
			// IsIphoneXDevice is true, 20 otherwise.
			updateValuesForHeaderAndFooter(SimpleIoc.Default.GetInstance<IDeviceInfo>().IsIphoneXDevice() ? 30 : 20, SimpleIoc.Default.GetInstance<IDeviceInfo>().IsIphoneXDevice() ? 34 : 0);
		} else {
			updateValuesForHeaderAndFooter(0, 0);
		}

		BindingContextChanged += Page_BindingContextChanged;

		this.meltedorExternalWebView.Navigating += WebView_Navigating;
		this.meltedorExternalWebView.Navigated += WebView_Navigated;

		this.meltedorExternalWebView.NavigateEvent += WebView_NavigateEvent;

		// Resize makes the Android window shrink when the keyboard opens, so it does not cover the
		// web view.
		Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current, Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);

	}

	private void WebView_NavigateEvent(bool flag) {
		if(BindingContext is VmMeltedorMainWebDetailWorkflow vm) {
			 // NavigateEvent carries no WebNavigatedEventArgs, so null is passed.
			 vm.OnNavigated(null);
		}
	}

	public void CleanupPage() {
		this.BindingContextChanged -= Page_BindingContextChanged;
		this.meltedorExternalWebView.Navigated -= WebView_Navigated;

		// With BindingContext null, the handlers' type checks fail, so later web view events no
		// longer reach the view model.
		this.BindingContext = null;
	}

	public void updateValuesForHeaderAndFooter(double headerValue, double footerValue) {
		this.PseudoStatusBar.HeightRequest = headerValue;
	}

	private void Page_BindingContextChanged(object sender, EventArgs e) {
		if (BindingContext is VmMeltedorMainWebDetailWorkflow vm) {
			vm.NavigateRequested += Vm_NavigateRequested;
		}
	}

	private void Vm_NavigateRequested(object sender, string args) {
		this.meltedorExternalWebView.Source = args;
	}

	private string _approvedUrl;

	private async void WebView_Navigating(object sender, WebNavigatingEventArgs e) {
		if (BindingContext is VmMeltedorMainWebDetailWorkflow vm) {
			// Setting Source again raises Navigating for the same URL. This match lets that one
			// repeat through without asking the view model a second time.
			if (_approvedUrl != null && e.Url == _approvedUrl) {
				_approvedUrl = null;
				return;
			}
			var task = vm.OnNavigating(e);
			if (task.IsCompleted) {
				e.Cancel = !task.Result;
				return;
			}
			// Cancel is read when this handler first awaits, so the load is held until the view
			// model answers, and an allowed one is started again.
			e.Cancel = true;
			if (await task) {
				_approvedUrl = e.Url;
				this.meltedorExternalWebView.Source = e.Url;
			}
		}
	}

	private void WebView_Navigated(object sender, WebNavigatedEventArgs e) {
		if (BindingContext is VmMeltedorMainWebDetailWorkflow vm) {
			vm.OnNavigated(e);
		}
	}

 	protected override bool OnBackButtonPressed() {

		if(this.meltedorExternalWebView.CanGoBack) {
			this.meltedorExternalWebView.GoBack();
			return true;
		}

		// Reached only when the web view has no history left to go back to.
		if(BindingContext is ICancelable vmCancel) {
			vmCancel.Cancel();
			return true;
		} else {
			return base.OnBackButtonPressed();
		}
	}
}
