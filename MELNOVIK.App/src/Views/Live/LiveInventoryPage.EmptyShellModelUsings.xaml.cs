using MELNOVIK.Core;
using MELNOVIK.Model;
using MELNOVIK.Model.Messages;
using MELNOVIK.Model.ViewParameter;
using MELNOVIK.Platform;
using MELNOVIK.ViewModels;
using EVROLIN.Model;
using EVROLIN.Model.ViewParameter;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
    {
    }
}
