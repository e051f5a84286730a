/*
 * Declares a Telerik list view template cell whose layout is defined in compiled XAML.
 */
using Telerik.XamarinForms.DataControls.ListView;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContestsResultMenuItemCell : ListViewTemplateCell
    {
        public ContestsResultMenuItemCell()
        {
            // Loads the XAML-declared layout into this cell.
            InitializeComponent();
        }
    }
}
