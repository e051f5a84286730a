/*
 * Builds the PXPVipPrefered withdrawal page from XAML; nothing in this code detaches its context
 * or content.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PXPVipPreferedWithdrawalPage : ContentPage
    {
        public PXPVipPreferedWithdrawalPage ()
        {
            InitializeComponent ();
        }
    }
}
