/*
 * Declares a MAUI content view whose controls come from its compiled XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace MELTEDOR.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginSuggestionPage : ContentView
    {
        public LoginSuggestionPage()
        {
            // Without this call the controls declared in the XAML are never created.
            InitializeComponent();
        }
    }
}
