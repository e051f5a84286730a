/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time.
 */
namespace MELNOVIK;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Theme : ResourceDictionary
{
	public Theme()
	{
		// Fills this dictionary with the resources declared in its XAML.
		InitializeComponent();
	}
}
