/*
 * Code-behind whose constructor only loads the view's XAML markup.
 */
using MELNOVIK.ViewModels.Account;

namespace MELNOVIK.Views.Account;

public partial class SightlineProblemView : ContentView
{
    public SightlineProblemView()
    {
        // Without this call, the elements declared in the XAML are never created.
        InitializeComponent();
    }
}
