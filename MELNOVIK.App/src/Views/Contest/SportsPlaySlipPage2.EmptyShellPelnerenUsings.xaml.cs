using PELNEREN.Core.Wrappers;
using PELNEREN.Forms;
using PELNEREN.Internationalization;

using MELNOVIK.Controls;
using MELNOVIK.Models;
using MELNOVIK.Models.Contest;
using MELNOVIK.Services;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contest;
using MELNOVIK.ViewModels.Forms;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
    public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime, IRequiresKeyboardOverlapHelp
    {
    }
}
