/*
 * Resource dictionary built from compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Belvinia
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Theme : ResourceDictionary
	{
		public Theme ()
		{
			// Fills the dictionary from the markup; it is empty before this.
			InitializeComponent ();
        }
    }
}
