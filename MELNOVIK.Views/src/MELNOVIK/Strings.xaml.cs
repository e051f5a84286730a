/*
 * Builds a compiled XAML resource dictionary that loads its entries from its markup.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;


namespace MELNOVIK
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Strings : ResourceDictionary
	{
		public Strings()
		{
			// Without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
