/*
 * Content view with build-time compiled XAML; the constructor only loads that markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

using MELTEDOR.ViewModels.Account;

namespace MELTEDOR.Views.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AcctMenu : ContentView
{
    public AcctMenu()
    {
        // Named elements from the XAML exist only after this call.
        InitializeComponent();
    }
}
