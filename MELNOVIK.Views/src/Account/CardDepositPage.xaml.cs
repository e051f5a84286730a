/*
 * Code-behind for a XAML content page whose markup is compiled at build time; the constructor
 * builds the page from that markup.
 */
using MELNOVIK.CommonResources;
using Plugin.Maui.CurrentActivity;
using MELNOVIK.Behaviors;
using MELNOVIK.Licence;
using MELNOVIK.Model.Enums;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Deposit;
using MELNOVIK.VM.Deposit;
using MELNOVIK.VM.Deposit.Card;
using Microsoft.Maui.Controls.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardDepositPage : ContentPage
    {
        public CardDepositPage()
        {
            // Creates the elements declared in the markup and sets their named fields, so it must
            // run before any of them are used.
            InitializeComponent();
        }
    }
}
