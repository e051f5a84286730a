/*
 * Code-behind for a XAML page whose constructor only loads the page's markup.
 */
using MELNOVIK.ViewModels.Clients;
using MELNOVIK.ViewModels.Info;

namespace MELNOVIK.Views.Account;

public partial class TransfersPage : ContentPage
{
	public TransfersPage()
	{
		InitializeComponent();
	}
}
