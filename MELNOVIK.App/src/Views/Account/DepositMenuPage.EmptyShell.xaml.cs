using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SL.Player.Services.Messaging;
using MELNOVIK.ViewModels;
using MELNOVIK.Analytics;
using MELNOVIK.Services.Messaging;
using MELNOVIK.Models;
using MELNOVIK.Models.XF;
using PELNEREN.MVVM.Mobile.Services.Navigation;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class DepositMenuPage : ContentPage, IPageLifetime
	{		
	}
}
