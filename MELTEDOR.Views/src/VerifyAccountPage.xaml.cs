/*
 * Content view whose layout comes entirely from its compiled XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace MELTEDOR.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class VerifyAccountPage : ContentView
{
	public VerifyAccountPage()
	{
		// Builds the child elements declared in the XAML.
		InitializeComponent();
	}
}
