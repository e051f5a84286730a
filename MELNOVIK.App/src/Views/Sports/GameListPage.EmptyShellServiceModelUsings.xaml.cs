using System.Runtime.CompilerServices;
using PELNEREN.MVVM.Mobile;
using MELNOVIK.ServiceModel;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;

namespace MELNOVIK.Views.Sports
{
    public partial class GameListPage : Xamarin.Forms.ContentPage, IPageLifetime
    {
    }
}
