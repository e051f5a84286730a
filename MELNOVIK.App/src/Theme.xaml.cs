/*
 * Resource dictionary whose entries come from its XAML, compiled at build.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MELNOVIK {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Theme : ResourceDictionary {
        public Theme() {
            // Adds the XAML-declared entries.
            InitializeComponent();
        }
    }
}
