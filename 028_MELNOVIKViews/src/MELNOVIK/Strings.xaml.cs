using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls;


namespace MELNOVIK
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Strings : ResourceDictionary
	{
		public Strings()
		{
			// Loads the keys from Strings.xaml; without it the dictionary stays empty.
			InitializeComponent();
		}
	}
}
