/*
 * Adds two private fields that hold a last-seen text value and count for this page partial class.
 */
using MELNOVIK.Controls;
using MELNOVIK.Extensions;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
    public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime, IRequiresKeyboardOverlapHelp
    {
        /// <summary>
        /// Null until something assigns it.
        /// </summary>
        string _lastExceptionMessage;
        /// <summary>
        /// Zero until something assigns it.
        /// </summary>
        int _lastParticipantCount;
    }
}
