/*
 * Constructs the page, whose only setup step is loading its compiled XAML layout.
 */
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.ViewModels.Contests;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Contest;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ActiveEntriesPage : ContentPage, IPageLifetime
{
    public ActiveEntriesPage()
	{
		// Creates the XAML-declared controls; they stay unset until this call runs.
		InitializeComponent();
	}
}
