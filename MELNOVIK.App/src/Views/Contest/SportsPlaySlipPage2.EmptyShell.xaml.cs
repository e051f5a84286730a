using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SportsPlaySlipPage2 : BaseContentPage, MELNOVIK.Controls.IRequiresKeyboardOverlapHelp, IPageLifetime
    {
    }
}
