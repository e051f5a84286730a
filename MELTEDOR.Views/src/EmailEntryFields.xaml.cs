/*
 * A MAUI control template whose content is declared in its paired, build-compiled XAML.
 */
namespace MELTEDOR.Views {
	[global::Microsoft.Maui.Controls.Xaml.XamlCompilation(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
	public partial class EmailEntryFields : global::Microsoft.Maui.Controls.ControlTemplate {
		public EmailEntryFields() {
			// Applies that XAML definition to this template instance.
			InitializeComponent();
		}
	}
}
