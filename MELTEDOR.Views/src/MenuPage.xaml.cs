/*
 * Builds the menu page and resizes its top spacer whenever it appears.
 */
using Microsoft.Maui.Controls;

namespace MELTEDOR.Views;

public partial class MenuPage : ContentPage
{
	public MenuPage()
	{
		InitializeComponent();
		// Re-runs on every appearance, not only at construction.
		Appearing += (s, e) => TopSpacer.UpdateSize();
	}
}
