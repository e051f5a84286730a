using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Live
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
	{
	}
}
