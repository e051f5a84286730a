using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MELNOVIK.ViewModels.Account;

namespace MELNOVIK.Views.Account
{
    /// <summary>
    /// Shows the member account number, the balance and the pending amounts.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BalancePanel : ContentView
    {
        /// <summary>
        /// No BindingContext is set here, so bindings use the parent's.
        /// </summary>
        public BalancePanel()
        {
            // Throws unless a "Not" converter is in resources.
            InitializeComponent();
        }
    }
}
