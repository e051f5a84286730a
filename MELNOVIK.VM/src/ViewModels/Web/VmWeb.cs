/*
 * Web page view model holding a title and a start URL. An optional loading message keeps the view
 * busy from construction until OnNavigated is first called, and the menu command is taken from the
 * main view model.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms;

#nullable enable

namespace MELNOVIK.ViewModels.Web
{
    public class VmWeb : VmStgBase
    {
        private readonly VmMain _main;

        private readonly string? _loadingBusyMessage;

        public VmWeb(string title, string initialUrl, string? loadingBusyMessage = null)
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            Title = title;
            InitialUrl = initialUrl;
            _loadingBusyMessage = loadingBusyMessage;
            if (_loadingBusyMessage is not null)
            {
                AddBusy(_loadingBusyMessage);
            }
        }

        public string Title { get; }
        public string InitialUrl { get; }

        public RelayCommand MenuCommand => _main.MenuCommand;

        public void OnNavigated(WebNavigatedEventArgs args)
        {
            // Later navigations find the message already removed, and RemoveBusy ignores it.
            if (_loadingBusyMessage is not null)
            {
                RemoveBusy(_loadingBusyMessage);
            }
        }
    }
}
