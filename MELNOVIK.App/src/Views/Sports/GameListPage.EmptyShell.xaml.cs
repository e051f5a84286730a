using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListPage : ContentPage , MELNOVIK.ViewModels.IPageLifetime {
    }
}
