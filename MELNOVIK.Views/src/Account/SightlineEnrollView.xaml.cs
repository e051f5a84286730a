/*
 * Code-behind for a content view whose only logic is loading its compiled XAML markup in the
 * constructor.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using PELNEREN.MVVM.Mobile.Controls;
using PELNEREN.MVVM.Mobile.Utils;

using MELNOVIK.Model.Cashier;
using MELNOVIK.ViewModels.Account;

namespace MELNOVIK.Views.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SightlineEnrollView : ContentView
{
    public SightlineEnrollView()
    {
        // Builds the controls declared in the XAML; named elements stay null until this call runs.
        InitializeComponent();
    }

}
