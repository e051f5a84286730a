/*
 * Page built from compiled XAML; its code-behind only loads that markup.
 */
namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PXPVipPreferedWithdrawalPage : ContentPage
    {
        public PXPVipPreferedWithdrawalPage()
        {
            // Creates the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
