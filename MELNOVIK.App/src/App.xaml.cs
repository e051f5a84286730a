using System;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.Geolocation;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using MELNOVIK.Views;
using MELNOVIK.Views.Account;
using MELNOVIK.Views.Cards;
using MELNOVIK.Views.Contest;
using MELNOVIK.Views.Info;
using MELNOVIK.Views.Live;
using MELNOVIK.Views.Racing;
using MELNOVIK.Views.Registration.WorkflowA;
using MELNOVIK.Views.Settings;
using MELNOVIK.Views.Sports;
using MELNOVIK.Views.Web;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using MELNOVIK.ViewModels.Live;
using MELNOVIK.ViewModels.Settings;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]

namespace MELNOVIK
{
    public partial class App : Application
    {
        /// <summary>
        /// This is the source tag sent with every log message from this class.
        /// </summary>
        private const string TAG = "App";
        private readonly ILogger _logger;

        // Locator production URL
        private const string LocatorBaseAddress =
            "https://mobilelocator.locator.example/api/MobileServiceLocation";

        // Locator production public key
        private const string LocatorServerPublicKey =
            "3082010A0282010100B14653BF4C827258413F0AAC79A4B9F99F6E79EF778ACC3DAF7859CE61EB64D6205632E6F" +
            "B8D42AA562891629B7A9C1511499C773411C6627F07F812E8229A12926513BDC11A30A7445B4E1017105A5D78FA0" +
            "8431AF2ED7C0F6D8342E2B705236E4773CEC86710D1BA0E6D8E38E7F192E927C6C75BD0E7D350AA454EC9AE6857" +
            "DA3FC89CAFF5EC672BA49281C478BB3543E67924A628F8016E8D642BD5FAB756D18B94E4CBD72DD1BF8701BD7AEE" +
            "821119B2212E7FEC3FB1DBC5E42195D065534B10544CD7EB1E2A82DE64FBDB0C6D097F324ADB245B11202EE036F" +
            "A870615A7FEDDDFCA4655A0009EED1D79F124AB72410BF8BCFB1624AA41852D307DB1ED7B0203010001";

        // Set the inset values to something
        // just in case nothing is set via XAML.
        public static Thickness SafeAreaInsets { get; set; } =
            new Thickness(0, 0, 0, 0);

        // Part of the MVVMLight framework. Holds (statically) for the lifetime of
        // the app all singletons, factories, etc.
        // From docs...
        // "Static classes should be initialized before using this class. One 
        // way that works is to create and register them in a static constructor 
        // of the application.
        // The IoC container must always be initialized when the application 
        // starts, and before any ViewModel is created: do this in the static 
        // constructor of the ViewModelLocator class."
        // Note that this somewhat reverse logic may expected in order to 
        // avoid a ViewModel to be created before the container has been 
        // initialized.
        //
        static App()
        {
            // View registrations for navigating around
            {
                // Register the indirect names for the pages we can navigate to.
                var navImpl = new NavigationService<ViewKey>();

                // A-type pages.
                navImpl.Register<InitializingPage>   (ViewKey.Initializing);
                navImpl.Register<LandingPage>        (ViewKey.Landing);
                navImpl.Register<LoginPage>          (ViewKey.Login);
                navImpl.Register<PwdExpiredPage>     (ViewKey.PwdExpired);

                // Account management pages.
                navImpl.Register<MyAccountPage>      (ViewKey.MyAccount);
                navImpl.Register<ContactInfoPage>    (ViewKey.ContactInfo);
                navImpl.Register<AddEmailPage>       (ViewKey.AddEmailAddress);
                navImpl.Register<SendEmailAuthCode>  (ViewKey.SendEmailAuthCode);
                navImpl.Register<EnterEmailAuthCodePage> (ViewKey.EnterEmailAuthCode);
                navImpl.Register<EditEmailPage>      (ViewKey.EditEmail);
                navImpl.Register<PendingBetsPage>    (ViewKey.PendingTickets);
                navImpl.Register<PendingBetDetailPage>(ViewKey.PendingTicketDetail);
                navImpl.Register<AcctHistorySummaryPage>(ViewKey.AcctHistorySummary);
                navImpl.Register<AcctHistoryPage>    (ViewKey.AcctHistory);
                navImpl.Register<AcctHistoryDetailPage>(ViewKey.AcctHistoryDetail);
                navImpl.Register<ChangePasswordPage> (ViewKey.ChangePwd);
                navImpl.Register<TransfersPage>      (ViewKey.Transfers);
                navImpl.Register<MessagesPage>       (ViewKey.Messages);
                navImpl.Register<MasterWalletTransferPage>(ViewKey.MasterWalletTransfer);
                navImpl.Register<DepositMenuPage>    (ViewKey.DepositMenu);
                navImpl.Register<WithdrawalMenuPage> (ViewKey.WithdrawalMenu);
                navImpl.Register<SightlineDepositPage>(ViewKey.SightlineDeposit);
                navImpl.Register<SightlineWithdrawalPage>(ViewKey.SightlineWithdrawal);
                navImpl.Register<SightlineWebViewPage>(ViewKey.SightlineWebView);
                navImpl.Register<CardDepositPage>    (ViewKey.CardDeposit);
                navImpl.Register<PXPVipPreferedEnrollmentPage>(ViewKey.PXPVipPreferedEnrollment);
                navImpl.Register<PXPVipPreferedDepositPage>(ViewKey.PXPVipPreferedDeposit);
                navImpl.Register<PXPVipPreferedAddAccountPage>(ViewKey.PXPVipPreferedAddAccount);
                navImpl.Register<PXPVipPreferedWithdrawalPage>(ViewKey.PXPVipPreferedWithdrawal);
                navImpl.Register<PaypalWithdrawalPage>(ViewKey.PXPPaypalWithdrawal);

                // Settings management pages.
                navImpl.Register<QueryLocationPrefPage>(ViewKey.QueryLocationPref);
                navImpl.Register<SettingsMenuPage>   (ViewKey.SettingsMenu);
                navImpl.Register<DefaultBetAmountsPage>(ViewKey.DefaultBetAmounts);
                navImpl.Register<LocationSettingsPage>(ViewKey.LocationSettings);
                navImpl.Register<EditLocationPrefPage> (ViewKey.EditLocationPref);

                // Sports Book pages.
                navImpl.Register<SportsPage>         (ViewKey.Sports);
                navImpl.Register<GameListPage>       (ViewKey.GameList);
                navImpl.Register<BetSlipPage>        (ViewKey.SportsBetSlip);
                navImpl.Register<ConfirmBetsPage>    (ViewKey.ConfirmBets);
                navImpl.Register<SellBetsResultsPage>(ViewKey.SellBetsResults);

                // Live Sports Book pages.
                navImpl.Register<LiveInventoryPage>  (ViewKey.LiveInventory);
                navImpl.Register<SellBetResultsPage> (ViewKey.LiveSellBetResults);

                // Cards Pages.
                navImpl.Register<CardListPage>       (ViewKey.CardList);
                navImpl.Register<CardPage>           (ViewKey.Card);
                navImpl.Register<CardRulesPage>      (ViewKey.CardRules);
                navImpl.Register<CreateCardBetPage>  (ViewKey.CreateCardBet);

                // Horse Racing pages.
                navImpl.Register<RacingPage>         (ViewKey.Racing);

                // Contest pages.
                navImpl.Register<ContestMenuPage>    (ViewKey.ContestMenu);
                navImpl.Register<ActiveEntriesPage>  (ViewKey.ContestActiveEntries);
                navImpl.Register<ContestResultsMenuPage>(ViewKey.ContestResultsMenu);
                navImpl.Register<ContestResultsPage2>(ViewKey.ContestResults);
                navImpl.Register<EntryDetailsPage3>  (ViewKey.ContestEntryDetails);
                navImpl.Register<SportsEntryLegDetailsPage>(ViewKey.ContestSportsEntryLegDetails);
                navImpl.Register<SportsPlaySlipPage2>(ViewKey.ContestSportsPlaySlip);
                navImpl.Register<ConfirmSportsPicksPage>(ViewKey.ContestConfirmSportsPicks);
                navImpl.Register<SubmitSportsPicksResultPage>(ViewKey.ContestSubmitSportsPicksResult);

                // Info pages.
                navImpl.Register<InfoPage>           (ViewKey.Info);
                navImpl.Register<CasinoInformationPage>(ViewKey.CasinoInfo);
                navImpl.Register<AboutPage>          (ViewKey.About);

                // Web Views.
                navImpl.Register<WebViewPage>        (ViewKey.WebView);

                // New account registration pages.
                navImpl.Register<OverviewPage>       (ViewKey.RegWorkflowAOverview);
                navImpl.Register<FormPage>           (ViewKey.RegWorkflowAForm);
                navImpl.Register<ConfirmPage>        (ViewKey.RegWorkflowAConfirm);
                navImpl.Register<WebViewNoMenuPage>  (ViewKey.RegWorkflowACustAgreement);
                navImpl.Register<WelcomePage>        (ViewKey.RegWorkflowAWelcome);

                navImpl.Register<DynamicEnvironment>   (ViewKey.DynamicEnvironment);

                // The lambda always returns this one navImpl, so everything that resolves the
                // navigator shares it. Only ViewKeys registered above can be navigated to through
                // it.
                SimpleIoc.Default.Register<INavigationService<ViewKey>>(() => navImpl);

                // Used to construct the main page view of the app. Allows us some
                // flexibility to support multiple versions (e.g. visually) of the
                // app from the single code base.
                ViewFactory.RegisterPageFactory(
                    "MenuPage", () => new MenuPage());

                // Used to construct the tab views appearing within the main page.
                // Allows us some flexibility to support multiple versions (e.g.
                // visually) of the app from the single code base.
                ViewFactory.RegisterViewFactory(
                    "BalancePanel", () => new BalancePanel());
                // These string keys must match the names used to look the views up. Each factory
                // call builds a new view.
                ViewFactory.RegisterViewFactory(
                    "AcctMenu",     () => new AcctMenu());
                ViewFactory.RegisterViewFactory(
                    "SettingsMenu", () => new SettingsMenu());

                // Register singletons and factories used for MVVM components.
                //
                SimpleIoc.Default.Register<StringService>();
                // These are registered by type. SimpleIoc builds each one on its first request,
                // resolves its constructor parameters from the container at that moment, and
                // returns the same instance after that.
                SimpleIoc.Default.Register<SecurityCheckService>();
                SimpleIoc.Default.Register<NavigationService2>();
                SimpleIoc.Default.Register<InteractionService>();
                SimpleIoc.Default.Register<SettingsService>();
                SimpleIoc.Default.Register<UserLocationPrefs>();
                SimpleIoc.Default.Register<BalanceRefreshService>();
                // A factory is used so the constructor gets ILogger from the container. The
                // factory runs when IdleTimeoutService is first requested, not here, so ILogger
                // only has to be registered by then.
                SimpleIoc.Default.Register<IdleTimeoutService>(
                    () => new IdleTimeoutService(SimpleIoc.Default.GetInstance<ILogger>()));

                // Register factories and (some) singletons for ViewModels.
                //
                // Root ViewModel...
                ViewModelFactory.MainViewModelFactory =
                    () => new VmMain();
                // Other ViewModel dependencies...
                ViewModelFactory.MainMenuViewModelFactory =
                    ( vmMain ) => new VmMainMenu( vmMain );
                // Each call creates a new VmLogin, seeded with the user name passed in.
                ViewModelFactory.LoginViewModelFactory =
                    ( defaultUserName ) => new VmLogin(
                        defaultUserName );
                // A new instance is made on every call, so no state carries over between uses.
                ViewModelFactory.MyAccountViewModelFactory =
                    () => new VmMyAccount();
                ViewModelFactory.SettingsMenuViewModelFactory =
                    () => new VmSettingsMenu();
                // Register VmMain directly rather than via the factory so as to
                // avoid overwriting new instances when existing singleton already
                // injected somewhere.
                SimpleIoc.Default.Register<VmMain>(ViewModelFactory.CreateMainViewModel);

                // Register IoC instances for ViewModels we need to share between
                // Views and other ViewModels.
                SimpleIoc.Default.Register<VmNotification>();
                // One instance each, so the Views and view models that resolve these see the same
                // state.
                SimpleIoc.Default.Register<VmBetSlip>();
                SimpleIoc.Default.Register<VmLiveBetSlip>();
                SimpleIoc.Default.Register<VmBalance>();

                // Register IoC instances for Views...
                //
                SimpleIoc.Default.Register<MainPage>(() => new MainPage
                {
                    BindingContext = SimpleIoc.Default
                        .GetInstance<VmMain>(),
                });
            }
        }

        /// <summary>
        /// The static constructor has always finished before this runs, so every registration made
        /// there exists here.
        /// </summary>
        public App()
        {
            // This must come before Resources is read, because the XAML loaded here supplies the
            // merged dictionaries searched below, Strings among them.
            InitializeComponent();

            var currResources = Application.Current.Resources;

            // The static constructor registers neither ILogger nor IPlatform. Both must already be
            // in the container when App is constructed, or GetInstance throws.
            _logger = SimpleIoc.Default.GetInstance<ILogger>();
            _logger.Debug( TAG, "ctor()");

            // Make some Platform APIs available to stuff
            // that lives in the PCL.
            IPlatform platform =
                SimpleIoc.Default.GetInstance<IPlatform>();
            platform.LocatorBaseAddress = LocatorBaseAddress;
            // Only the host part is kept, with no scheme, port or path. For a base address with
            // scheme https, host h and path /api/x, this gives h. A malformed constant would throw
            // UriFormatException here at startup.
            platform.LocatorHostName = new Uri(LocatorBaseAddress)
                .Host;
            // The key is passed on as the hex text above, without being parsed here.
            platform.LocatorServerPublicKey = LocatorServerPublicKey;

            // Find the StringService which has a reference to the
            // Strings Xaml resource file containing localized strings.
            foreach ( ResourceDictionary rd in currResources.MergedDictionaries )
            {
                // Only the first Strings dictionary found is used. If none is merged, XamlStrings
                // is never assigned here.
                if ( rd is Strings strings )
                {
                    // Resolving StringService here creates its singleton if nothing has requested
                    // it yet.
                    SimpleIoc.Default.GetInstance<StringService>().XamlStrings = strings;
                    break;
                }
            }

            // Android only: pan the window when the soft keyboard shows.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application
                .SetWindowSoftInputModeAdjust(
                    this, Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan );

            // Kick off constructor for always-on singleton
            // ViewModel objects.
            _ = SimpleIoc.Default.GetInstance<VmBalance>();
        }

        /// <summary>
        /// The override must return void, so OnStart hands control back to Xamarin.Forms at the
        /// first await. OnSleep or OnResume can then reach VmMain before AppStart has finished, and
        /// an exception from AppStart is not returned to any caller.
        /// </summary>
        protected override async void OnStart()
        {
            _logger.Debug( TAG, "OnStart()" );

            // Handle when your app starts
            var ugg = SimpleIoc.Default.GetInstance<UserLocationPrefs>();
            // Location preferences are loaded from the persisted Properties before AppStart, so
            // VmMain starts with them in place. Moving this after the await would let AppStart run
            // without them.
            ugg.Deserialize(Application.Current.Properties);

            // This is the same VmMain instance that MainPage is bound to, because SimpleIoc keeps
            // the first instance the registered factory returns.
            await SimpleIoc.Default.GetInstance<VmMain>().AppStart();
        }

        /// <summary>
        /// This is forwarded to the shared VmMain and may arrive while AppStart is still awaiting.
        /// </summary>
        protected override void OnSleep()
        {
            _logger.Debug( TAG, "OnSleep()" );

            // Handle when your app sleeps
            SimpleIoc.Default.GetInstance<VmMain>().AppSleep();
        }

        protected override void OnResume()
        {
            _logger.Debug( TAG, "OnResume()" );

            // Handle when your app resumes
            SimpleIoc.Default.GetInstance<VmMain>().AppResume();
        }
    }
}
