using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SL.Mobile.Core.Models;
using MELNOVIK.Core.ServiceModels;
using MELNOVIK.ViewModels.Account;
using MELNOVIK.ViewModels;


namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcctHistoryPage : ContentPage, IPageLifetime
    {

    }

}
