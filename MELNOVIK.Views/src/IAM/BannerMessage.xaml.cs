/*
 * Code-behind for a reusable content view whose layout is declared in its XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels.IAM;

namespace MELNOVIK.Views.IAM;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BannerMessage : ContentView
{
	public BannerMessage()
	{
		// Must run first, so the XAML elements exist before any code touches them.
		InitializeComponent();
	}
}
