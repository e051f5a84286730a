/*
 * Builds the card deposit page from XAML; unlike most sibling pages it implements no CleanupPage,
 * so nothing here detaches it.
 */
using MELNOVIK.Base;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardDepositPage : ContentPage
    {
        public CardDepositPage ()
        {
            InitializeComponent ();
        }
    }
}
