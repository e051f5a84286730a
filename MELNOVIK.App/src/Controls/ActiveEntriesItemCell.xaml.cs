/*
 * A Telerik list view template cell whose content comes entirely from its compiled paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.DataControls.ListView;
using MELNOVIK.Controls;

namespace MELNOVIK.Controls {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ActiveEntriesItemCell : ListViewTemplateCell {
		public ActiveEntriesItemCell() {
			// Loads the XAML-declared layout; without this call the cell shows nothing.
			InitializeComponent();
		}

	}
}
