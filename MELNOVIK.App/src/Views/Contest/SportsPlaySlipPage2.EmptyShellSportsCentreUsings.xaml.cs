using MELNOVIK.Controls;
using MELNOVIK.Model.Core;
using MELNOVIK.ViewModels;
using MELNOVIK.VM;
using MELNOVIK.Views.CompetingPlayer;
using MELNOVIK.Views.SportsCentre;
using MELNOVIK.Views.Widgets;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime, IRequiresKeyboardOverlapHelp
    {
    }
}
