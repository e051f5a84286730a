using MELNOVIK.Controls;
using MELNOVIK.Platform.EventArgs;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;
using EVROLIN.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
    {
    }
}
