/*
 * Code-behind for another ControlTemplate, also built entirely from its paired compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PXPCardSuccessControlTemplate : ControlTemplate
    {
        public PXPCardSuccessControlTemplate()
        {
            // Without this call, the XAML-declared content is never loaded.
            InitializeComponent();
        }
    }
}
