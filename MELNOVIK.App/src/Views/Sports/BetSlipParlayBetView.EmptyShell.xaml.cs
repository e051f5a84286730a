using PELNEREN.MVVM;
using MELNOVIK.Sports.PrimaryModel;
using MELNOVIK.Sports.ReadModel;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BetSlipParlayBetView : ContentView
	{
	}
}
