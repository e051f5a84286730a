/*
 * Code-behind for a ModalPage that loads its compiled XAML layout in the constructor and
 * implements IPageLifetime with a CleanupPage that has an empty body.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.Framework;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Settings
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditLocationPrefPage : ModalPage, IPageLifetime
	{
		public EditLocationPrefPage()
		{
			InitializeComponent();
		}

		public void CleanupPage() {
		}
	}
}
