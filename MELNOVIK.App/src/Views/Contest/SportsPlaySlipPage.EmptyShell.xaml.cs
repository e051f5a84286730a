using MELNOVIK.Aggregates;
using MELNOVIK.Almacen;
using MELNOVIK.ApiServiceClient;
using MELNOVIK.Model;
using MELNOVIK.Platform;
using MELNOVIK.UI.Controls;
using MELNOVIK.ViewModels;
using Telerik.XamarinForms.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
    {

    }
}
