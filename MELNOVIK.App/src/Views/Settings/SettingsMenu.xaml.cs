/*
 * Code-behind for a compiled XAML view; its constructor only loads the markup, with no further
 * logic.
 */
using MELNOVIK.Controls;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsMenu
    {
        public SettingsMenu()
        {
            InitializeComponent();
        }
    }
}
