/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ramp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Theme : ResourceDictionary
	{
		public Theme()
		{
			// Fills this dictionary with the resources declared in XAML.
			InitializeComponent();
		}
	}
}
