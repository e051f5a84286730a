/*
 * Code-behind that ties a web view to a VmMeltedorMain binding context in both directions. The
 * constructor subscribes to the web view's events and sets its BeforeSellBet delegate; a
 * binding-context change subscribes to the view model's events. Web view requests go to the view
 * model: navigation checks, keyed commands, service addresses and sell-bet checks. View model
 * events call back into the web view. Loaded and OnAppearing notify the web view when certain
 * pages are on top, set the Android keyboard mode to Resize and hide the keyboard, while
 * CleanupPage switches it to Pan. Two fields carry state between calls, _isLoaded and
 * _approvedUrl, and LoadingCheck.IsLoading is a shared flag that blocks repeat taps.
 */
#nullable disable
using MELTEDOR.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Microsoft.Maui.Devices;
using MELNOVIK;
using MELNOVIK.Controls;
using MELNOVIK.Geoloc;
using MELNOVIK.Ioc;
using MELNOVIK.Services;
using MELNOVIK.VM;
using MELNOVIK.ViewModels;
using MELNOVIK.Views.Account;
using MELNOVIK.Views.Contest;
using MELNOVIK.Views.Settings;
using System;
using System.Linq;
using System.Threading.Tasks;
using Application = Microsoft.Maui.Controls.Application;
using AndroidApplication = Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application;

namespace MELTEDOR.Views;

public partial class LandingPage : MELNOVIK.ViewModels.IPageLifetime
{
    /// <summary>
    /// Code-behind for the page that hosts the web front end; it relays web view requests to a
    /// VmMeltedorMain binding context and pushes view model events back into the web view.
    /// </summary>
    public LandingPage()
    {
        InitializeComponent();
        On<iOS>().SetUseSafeArea(true);
        Loaded += LandingPage_Loaded;
        // The view model usually arrives after construction, so its events are wired when the
        // binding context changes rather than here.
        BindingContextChanged += LandingPage_BindingContextChanged;
        meltedorWebView.Navigating += WebView_Navigating;
        meltedorWebView.Navigated += WebView_Navigated;
        meltedorWebView.NavigateRequested += WebView_NavigateRequested;
        meltedorWebView.ServiceAddressesRequested += WebView_ServiceAddressesRequested;

        // BeforeSellBet is a delegate property, not an event, so this assignment replaces any
        // earlier value; the web view can await it to get a PositionOnFileRequiredResponse.
        meltedorWebView.BeforeSellBet = WebView_BeforeSellBetRequested;

        // Resize makes the Android window shrink when the soft keyboard opens, so inputs in the
        // web view stay visible; CleanupPage switches back to Pan.
        AndroidApplication.SetWindowSoftInputModeAdjust(Application.Current, WindowSoftInputModeAdjust.Resize);
    }

    private void LandingPage_Loaded(object sender, EventArgs e)
    {
        // Setting this lets OnAppearing do its work on later appearances; until Loaded has run
        // once, OnAppearing does nothing.
        _isLoaded = true;
        if (Navigation.NavigationStack.Count == 0)
            return;

        // The last entry of NavigationStack is the page currently on top.
        var currentPage = Navigation.NavigationStack.Last();
        if (currentPage == null)
          return;
        // The pages that trigger OnPayPlusScreenAppear differ by platform: on iOS the landing or
        // card deposit page, elsewhere one of the four menu pages. The pattern checks only confirm
        // that the binding context is a VmMeltedorMain.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
          if (currentPage is LandingPage || currentPage is CardDepositPage)
          {
            if (BindingContext is not VmMeltedorMain vm)
              return;
            meltedorWebView.OnPayPlusScreenAppear();
          }
        }
        else
        {
          if (currentPage is DepositMenuPage || currentPage is WithdrawalMenuPage || currentPage is SettingsMenuPage || currentPage is ContestMenuPage)
          {
            if (BindingContext is not VmMeltedorMain vm)
              return;
            meltedorWebView.OnPayPlusScreenAppear();
          }
        }

        // The keyboard mode reset and the keyboard hide run for any top page, whether or not the
        // web view was notified.
        AndroidApplication.SetWindowSoftInputModeAdjust(Application.Current, WindowSoftInputModeAdjust.Resize);
        SimpleIoc.Default.GetInstance<IKeyboardHelper>().HideKeyboard();
    }

    public void CleanupPage()
    {
      AndroidApplication.SetWindowSoftInputModeAdjust(Application.Current, WindowSoftInputModeAdjust.Pan);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (_isLoaded)
        {
            if (Navigation.NavigationStack.Count == 0)
                return;

            var currentPage = Navigation.NavigationStack.Last();
            if (currentPage == null)
                return;

            // Unlike Loaded, there is no platform branch here: only the landing or card deposit
            // page on top triggers the notification.
            if (currentPage is LandingPage || currentPage is CardDepositPage)
            {
                if (BindingContext is not VmMeltedorMain vm)
                    return;
                meltedorWebView.OnPayPlusScreenAppear();
            }

            AndroidApplication.SetWindowSoftInputModeAdjust(Application.Current, WindowSoftInputModeAdjust.Resize);
            SimpleIoc.Default.GetInstance<IKeyboardHelper>().HideKeyboard();
        }
    }

    private void LandingPage_BindingContextChanged(object sender, EventArgs e)
    {
        // Handlers are attached only for a VmMeltedorMain context; any other context leaves the
        // view model events unconnected.
        if (BindingContext is VmMeltedorMain vm)
        {
            vm.NavigateRequested += Vm_NavigateRequested;
            vm.LoggedIn += Vm_LoggedIn;
            vm.LoggedOut += Vm_LoggedOut;
            vm.RegisterClicked += Vm_RegisterClicked;
            vm.WithDrawalSuccess += Vm_WithDrawalSuccess;
            vm.FindJalteRiaClicked += Vm_FindJalteRiaClicked;
        }
    }


    private void Vm_RegisterClicked(object sender, string activeId)
    {
        // The guard forwards nothing once the binding context is no longer a VmMeltedorMain.
        if (BindingContext is not VmMeltedorMain vm)
            return;

        meltedorWebView.OnRegisterClicked(activeId);
    }

    private void Vm_FindJalteRiaClicked(object sender, EventArgs e)
    {
      if (BindingContext is not VmMeltedorMain vm)
        return;

      meltedorWebView.OnFindJalteRiaClicked();
    }

    private void Vm_WithDrawalSuccess(object sender, EventArgs e)
    {
        if (BindingContext is not VmMeltedorMain vm)
            return;
        meltedorWebView.OnWithDrawalSuccess();
    }



    private  void Vm_NavigateRequested(object sender, string args)
    {
        // Setting Source raises Navigating again, so this URL still passes through
        // vm.OnNavigating.
        meltedorWebView.Source = args;
    }

    private void Vm_LoggedIn(object sender, EventArgs e)
    {
          if (BindingContext is not VmMeltedorMain vm)
            return;

          // AcctNum is read when the event fires, so the web view gets the account number set by
          // the login.
          meltedorWebView.OnLoggedIn(vm.AcctNum);
    }

    private void Vm_LoggedOut(object sender, MeltedorLogoutEventArgs e)
    {
        if (BindingContext is not VmMeltedorMain vm)
            return;

        meltedorWebView.OnLoggedOut(e);
    }

    /// <summary>
    /// async void lets the handler await the view model; a navigation it does not answer at once is
    /// held back and started again only once the view model approves it.
    /// </summary>
    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        if (BindingContext is VmMeltedorMain vm)
        {
            // A URL this handler re-issued after approval is let through once without asking the
            // view model again. Otherwise the re-navigation would be checked and deferred forever.
            // Clearing the field makes a later visit to the same URL get checked again.
            if (_approvedUrl != null && e.Url == _approvedUrl)
            {
                _approvedUrl = null;
                return;
            }
            var task = vm.OnNavigating(e);
            // A task that finished at once decides the cancel flag before the handler returns,
            // while the web view still reads it.
            if (task.IsCompleted)
            {
                e.Cancel = !task.Result;
                return;
            }
            // A pending check must cancel now, because the web view has moved on by the time the
            // await resumes. If the view model later returns true, the URL is stored and loaded
            // again; if false, the navigation stays cancelled.
            e.Cancel = true;
            if (await task)
            {
                _approvedUrl = e.Url;
                meltedorWebView.Source = e.Url;
            }
        }
    }

    private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
    {
        if (BindingContext is VmMeltedorMain vm)
        {
            vm.OnNavigated(e);
        }
    }

    private async void WebView_NavigateRequested(object sender, MeltedorNavigateEventArgs args)
    {
        var vmObj = BindingContext;
        if (vmObj is not VmMeltedorMain vm)
            return;

        switch (args.Key)
        {
            case MeltedorNavigateKey.Login:
                // LoadingCheck.IsLoading blocks a second Login, Deposit or Withdraw request while
                // one is in progress; this handler only ever sets it.
                if (LoadingCheck.IsLoading)
                {
                    return;
                }
                LoadingCheck.IsLoading = true;
                // For email logins an empty account number is saved; the URL is passed in both
                // cases.
                await vm.SaveJalteRiaAccountnumber(vm.isEmail ? string.Empty : args.AcctNumber, args.Url);
                vm.LoginCommand.Execute(null);
                break;
            case MeltedorNavigateKey.Register:
                vm.RegisterCommand.Execute(null);
                break;
            case MeltedorNavigateKey.Home:
              // Only the top modal page is popped before the GotoHomeRequested message is sent.
              if (Navigation.ModalStack.Count > 0)
              {
                await Navigation.PopModalAsync();
              }
              Messaging.Send(this, MessageType.GotoHomeRequested);
                break;
            case MeltedorNavigateKey.Logout:
                vm.LogoutCommand.Execute(null);
                break;
            case MeltedorNavigateKey.LogoutPasswordClicked:
              // Both logout keys call the same method, with false and a reason tag that tells them
              // apart.
              await vm.OnLogOutExecute(false, "passwordlogout");
              break;
            case MeltedorNavigateKey.LogoutNewAccountClicked:
              await vm.OnLogOutExecute(false, "registrationlogout");
              break;
            case MeltedorNavigateKey.Settings:
                vm.MainMenu.SettingsCommand.Execute(null);
                break;
            case MeltedorNavigateKey.Contest:
                vm.NavigateContestPage();
                break;
            case MeltedorNavigateKey.RateMyApp:
                vm.OpenRateMyApp();
                break;
            case MeltedorNavigateKey.Deposit:
                if (LoadingCheck.IsLoading)
                {
                    return;
                }
                LoadingCheck.IsLoading = true;
                vm.NavigateDepositOrWithDrawalMenu(true);
                break;
            case MeltedorNavigateKey.Withdraw:
                if (LoadingCheck.IsLoading)
                {
                    return;
                }
                LoadingCheck.IsLoading = true;
                vm.NavigateDepositOrWithDrawalMenu(false);
                break;
            case MeltedorNavigateKey.DataUpdate:
                // A DataUpdate without an account number is ignored.
                if (string.IsNullOrEmpty(args.AcctNumber))
                {
                    return;
                }
                await vm.SaveJalteRiaAccountnumber(vm.isEmail ? string.Empty : args.AcctNumber, args.Url);
                break;
            case MeltedorNavigateKey.PasswordReset:
                vm.RemoveResetPin();                
                SettingsService settingsService = SimpleIoc.Default.GetInstance<SettingsService>();
                // The account number from the web view becomes the remembered user name after a
                // password reset.
                settingsService.LastUsedUserName = args.AcctNumber;
                settingsService.SuggestionWindowSuccess = "Success";
                break;
            case MeltedorNavigateKey.BackToGame:
                // BackToGame runs only when the command allows these arguments.
                if (vm.MeltedorNavigateCommand.CanExecute(args))
                {
                    vm.MeltedorNavigateCommand.Execute(args);
                }
                break;
            case MeltedorNavigateKey.AutoLogin:
                await vm.DoAutoLogin(args.AcctNumber, args.Url);
                break;
            default:
                // Keys not listed above throw. Because the handler is async void, the exception
                // goes to the synchronization context, not back to the web view.
                throw new ArgumentOutOfRangeException();
        }
    }

    private void WebView_ServiceAddressesRequested(object sender, GetServiceAddressesEventArgs e)
    {
        if (BindingContext is not VmMeltedorMain vm)
            return;
        // Both settings are read from the view model before the event arguments are filled in.
        bool onOffNumericKeypad = vm.GettingPasswordKeypadParam();
        bool passwordRulesCondition = vm.GettingPassworRules();

        e.ServiceBaseAddress = vm.ServiceBaseAddress;
        e.InventoryServiceUrl = vm.InventoryServiceUrl;
        e.ContentServiceUrl = vm.ContentServiceUrl;
        // Null account and name values become empty strings, so the web view always gets a string.
        e.AccountNumber = string.IsNullOrEmpty(vm.AcctNum) ? string.Empty : vm.AcctNum;
        e.PlayerFName = string.IsNullOrEmpty(vm.PlayerFName) ? string.Empty : vm.PlayerFName;
        e.PlayerLName = string.IsNullOrEmpty(vm.PlayerLName) ? string.Empty : vm.PlayerLName;
        // A default bet amount is sent only when an account number is set; without one it is
        // empty.
        e.DefaultBetAmount = string.IsNullOrEmpty(vm.AcctNum) ? string.Empty : vm.SendDefaultBetAmount();
        e.EnableContest = vm.EnableContests; 
        e.LoginType = vm.LoginTypeValue;
        e.KeypadType = vm.KeypadTypeValue;

        // Password length limits come from application resources, with new-signup limits or login
        // limits chosen by IsNewSignupRequired. Each value is sent as text via ToString.
        if (SimpleIoc.Default.GetInstance<SettingsService>().IsNewSignupRequired)
        {
            e.PasswordMaxLength = Application.Current.Resources["NewPasswordMaxlimit"].ToString();
            e.PasswordMinLength = Application.Current.Resources["NewPasswordMinlimit"].ToString();
        }
        else
        {
            e.PasswordMaxLength = Application.Current.Resources["LoginPasswordMaxlimit"].ToString();
            e.PasswordMinLength = Application.Current.Resources["LoginPasswordMinlimit"].ToString();
        }

        e.IsEmailVerfied = vm.IsEmailVerfied;
        e.EnablePasswordRules = passwordRulesCondition;
        // The boolean becomes the keypad type string: true gives "numeric", false gives
        // "alphanumeric".
        e.PasswordKeyPadType = ((onOffNumericKeypad) ? "numeric" : "alphanumeric");
        e.PlayerKycWelcomeViewed = vm.PlayerKycWelcomeViewed;
        e.KYCVerified = vm.KYCVerified;
        e.ConsentUpgradeRequred = vm.ConsentUpgradeRequred;
        e.IsPlayerRegisterdFromCRM = vm.IsPlayerRegisterdFromCRM;
    }

    private async Task<PositionOnFileRequiredResponse> WebView_BeforeSellBetRequested()
    {
        if (BindingContext is VmMeltedorMain vm)
        {
            // The web view gets the view model's answer, or null when the binding context is not a
            // VmMeltedorMain.
            return await vm.OnBeforeWebSellBet();
        }

        return null;
    }


    private bool _isLoaded;
    /// <summary>
    /// Holds the one URL that WebView_Navigating re-issued after approval, and is cleared on its
    /// first match.
    /// </summary>
    private string _approvedUrl;
}
