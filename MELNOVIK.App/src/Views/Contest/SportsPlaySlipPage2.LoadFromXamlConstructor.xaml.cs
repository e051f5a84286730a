/*
 * Builds the page's content by loading the XAML markup tied to SportsPlaySlipPage2 each time the
 * page is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XT = Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

namespace MELNOVIK.Views.Contest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime, IRequiresKeyboardOverlapHelp
    {
        public SportsPlaySlipPage2()
        {
            // Uses the page type to find its XAML and applies that markup to this instance.
            XT.Extensions.LoadFromXaml(this, typeof(SportsPlaySlipPage2));
        }
    }
}
