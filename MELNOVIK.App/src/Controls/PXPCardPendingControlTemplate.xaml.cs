/*
 * Code-behind for a ControlTemplate whose content comes from its paired XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PXPCardPendingControlTemplate : ControlTemplate
    {
        public PXPCardPendingControlTemplate()
        {
            // Loads the XAML-declared content into this template.
            InitializeComponent();
        }
    }
}
