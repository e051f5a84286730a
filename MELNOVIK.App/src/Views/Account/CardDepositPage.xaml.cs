/*
 * Code-behind for a XAML-defined page; it adds no behaviour beyond loading its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardDepositPage : ContentPage
    {
        public CardDepositPage()
        {
            // Builds the controls from XAML; named elements stay null until this runs.
            InitializeComponent();
        }

    } 
}
