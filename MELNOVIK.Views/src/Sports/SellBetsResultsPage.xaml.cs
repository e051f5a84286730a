/*
 * A compiled MAUI XAML page that builds its layout in the constructor and can later drop its
 * binding context.
 */
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Views.Sports;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SellBetsResultsPage : ContentPage, IPageLifetime
{
    public SellBetsResultsPage() {
        InitializeComponent();
    }

    /// <summary>
    /// Setting BindingContext to null detaches the page's bindings from whatever object it was
    /// bound to.
    /// </summary>
    public void CleanupPage() => BindingContext = null;
}
