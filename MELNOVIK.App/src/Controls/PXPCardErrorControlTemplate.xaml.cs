/*
 * A XAML-compiled control template whose constructor only loads its markup through
 * InitializeComponent.
 */
using MELNOVIK.ViewModels.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PXPCardErrorControlTemplate : ControlTemplate
	{
		public PXPCardErrorControlTemplate()
		{
			InitializeComponent();
		}
	}
}
