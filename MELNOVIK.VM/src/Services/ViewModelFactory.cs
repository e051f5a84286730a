/*
 * Holds one settable static delegate per view model type, each wrapped by a Create method. A
 * delegate must be assigned before its Create method is called; otherwise that method throws a
 * plain Exception naming the type. Assigning a property again replaces the delegate, and every
 * Create call runs the current delegate again.
 */
using System;

using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using MELNOVIK.ViewModels.Settings;

using GalaSoft.MvvmLight.Ioc;

namespace MELNOVIK.Services
{
    public static class ViewModelFactory
    {
        public static Func<VmMain> MainViewModelFactory { get; set; }
        /// <summary>
        /// Receives the VmMain passed to CreateMainMenuViewModel.
        /// </summary>
        public static Func<VmMain, VmMainMenu> MainMenuViewModelFactory { get; set; }
        /// <summary>
        /// Receives the default user name passed to CreateLoginViewModel.
        /// </summary>
        public static Func<string, VmLogin> LoginViewModelFactory { get; set; }
        public static Func<VmMyAccount> MyAccountViewModelFactory { get; set; }
        public static Func<VmSettingsMenu> SettingsMenuViewModelFactory { get; set; }

        public static VmMain CreateMainViewModel()
        {
            // A missing delegate is reported as an Exception naming the type, not as a
            // NullReferenceException from the call.
            if (MainViewModelFactory == null)
            {
                throw new Exception("No factory registered for type " + nameof(VmMain));
            }
            return MainViewModelFactory();
        }

        public static VmMainMenu CreateMainMenuViewModel(VmMain vmMain)
        {
            if (MainMenuViewModelFactory == null)
            {
                throw new Exception("No factory registered for type " + nameof(VmMainMenu));
            }
            return MainMenuViewModelFactory(vmMain);
        }

        public static VmLogin CreateLoginViewModel(string defaultUserName)
        {
            if (LoginViewModelFactory == null)
            {
                throw new Exception("No factory registered for type " + nameof(VmLogin));
            }
            return LoginViewModelFactory(defaultUserName);
        }

        public static VmMyAccount CreateMyAccountViewModel()
        {
            if (MyAccountViewModelFactory == null)
            {
                throw new Exception("No factory registered for type " + nameof(VmMyAccount));
            }
            return MyAccountViewModelFactory();
        }

        public static VmSettingsMenu CreateSettingsMenuViewModel()
        {
            if (SettingsMenuViewModelFactory == null)
            {
                throw new Exception("No factory registered for type " + nameof(VmSettingsMenu));
            }
            return SettingsMenuViewModelFactory();
        }
    }
}
