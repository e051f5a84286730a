/*
 * Code-behind for a XAML resource dictionary compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Landetia
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Theme : ResourceDictionary
	{

		public Theme()
		{
			// Loads the XAML-declared resources; without this the dictionary stays empty.
			InitializeComponent();
		}
	}
}
