/*
 * A MAUI view whose XAML, compiled at build time, is loaded by the constructor.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.ApplicationModel;

namespace MELTEDOR.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BalancePanel : ContentView
    {
        public BalancePanel()
        {
            // Without this call the view stays empty.
            this.InitializeComponent();
        }
    }
}
