/*
 * Code-behind whose constructor loads the companion XAML, which is compiled at build time.
 */
using MELNOVIK.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalteLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Theme
    {
        public Theme()
        {
            InitializeComponent();
        }
    }
}
