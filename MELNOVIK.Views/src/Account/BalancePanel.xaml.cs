/*
 * Code-behind for a MAUI view whose constructor only builds its XAML-declared layout.
 */
using Microsoft.Maui.Controls.Shapes;

using MELNOVIK.Model;
using MELNOVIK.ViewModels.Account;

namespace MELNOVIK.Views.Account;


public partial class BalancePanel : ContentView
{
    public BalancePanel()
    {
        InitializeComponent();
    }
}
