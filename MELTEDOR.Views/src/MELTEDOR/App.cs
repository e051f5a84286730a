/*
 * Adapts the shared MELNOVIK application base for MELTEDOR. The constructor maps view keys to
 * concrete page types on the navigation registry. The overridden hooks extend the base container
 * and factories with MELTEDOR services, view models, pages and panels. The session duration
 * notifier is registered in RegisterServices and later resolved in
 * InitializeSessionDurationService, so that lookup depends on the registration coming first.
 */
using MELTEDOR.Services;
using MELTEDOR.ViewModels;
using MELTEDOR.ViewModels.Account;
using MELTEDOR.ViewModels.Settings;
using MELTEDOR.Views;
using MELTEDOR.Views.Account;
using MELTEDOR.Views.Workflow;
using MELNOVIK.Ioc;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using MELNOVIK;
using MELNOVIK.Services;
using MELNOVIK.Static;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using MELNOVIK.ViewModels.Settings;
using MELNOVIK.Views;

namespace MELTEDOR
{
    public abstract class App : MELNOVIK.App
    {
        protected App()
        {
            // ContentPage layout shift fix
            Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(this, WindowSoftInputModeAdjust.Resize);

            // Each page type is registered under its ViewKey, so navigating by key opens these
            // MELTEDOR pages.
            MELNOVIK.App.navImpl.Register<LoginPage>(ViewKey.Login);
            MELNOVIK.App.navImpl.Register<LandingPage>(ViewKey.LandingPage);
            MELNOVIK.App.navImpl.Register<PwdExpiredPage>(ViewKey.PwdExpired);
            MELNOVIK.App.navImpl.Register<NewPwdExpiredPage>(ViewKey.NewPwdExpired);
            MELNOVIK.App.navImpl.Register<TwoFactorAuthPage>(ViewKey.TwoFactorAuth);
            MELNOVIK.App.navImpl.Register<MultiFactorAuthPage>(ViewKey.MultiFactorAuth);
            MELNOVIK.App.navImpl.Register<WebWorkflowPage>(ViewKey.WebWorkflow);
            MELNOVIK.App.navImpl.Register<MainWebviewDetail>(ViewKey.MainWebview);

        }

        protected override void RegisterServices()
        {
            // The base registrations run first, then the MELTEDOR services are added to the same
            // default container.
            base.RegisterServices();
            SimpleIoc.Default.Register<MeltedorNavigationService>();
            SimpleIoc.Default.Register<SessionDurationNotifier>();
        }

        protected override void RegisterFactory()
        {
            base.RegisterFactory();

            // These assignments run after base.RegisterFactory, so they replace any delegates the
            // base set. The main menu view model is built from the main view model passed in.
            ViewModelFactory.MainViewModelFactory = () => new VmMeltedorMain();
            ViewModelFactory.MainMenuViewModelFactory = vmMain => new VmMeltedorMainMenu(vmMain);
            ViewModelFactory.LoginViewModelFactory = defaultUserName => new VmMeltedorLogin(defaultUserName);
            ViewModelFactory.MyAccountViewModelFactory = () => new VmMeltedorMyAccount();
            ViewModelFactory.SettingsMenuViewModelFactory = () => new VmMeltedorSettingsMenu();

            // Entries are keyed by class name through nameof, and each delegate creates a new
            // instance every time it is invoked.
            ViewFactory.RegisterPageFactory(nameof(MenuPage), () => new MenuPage());

            ViewFactory.RegisterViewFactory(nameof(BalancePanel), () => new BalancePanel());
            ViewFactory.RegisterViewFactory(nameof(AcctMenu), () => new AcctMenu());
        }

        protected override void RegisterNav()
        {
            // Nothing is added here, because the page keys are registered in the constructor.
            base.RegisterNav();
        }

        protected override void InitializeSessionDurationService()
        {
            // The returned instance is not kept, and the lookup relies on the registration made in
            // RegisterServices.
            SimpleIoc.Default.GetInstance<SessionDurationNotifier>();
        }
    }
}
