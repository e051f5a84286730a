/*
 * Exposes the app version, read once from the registered IPlatform, and forwards VmMain's menu
 * command. Both must be registered in SimpleIoc beforehand.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;
using MELNOVIK.Services;


namespace MELNOVIK.ViewModels.Info
{
    public class VmAbout : VmStgBase
    {
        readonly VmMain _main;

        public VmAbout()
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            Version = SimpleIoc.Default.GetInstance<IPlatform>().AppVersion;
        }

        public string Version { get; }

        public RelayCommand MenuCommand => _main.MenuCommand;
    }
}
