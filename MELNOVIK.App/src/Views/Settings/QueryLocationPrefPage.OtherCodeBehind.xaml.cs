/*
 * ContentPage code-behind that loads its compiled XAML in the constructor and gives IPageLifetime
 * a CleanupPage with nothing in it.
 */
using Xamarin.Forms;
using MELNOVIK.ViewModels;

using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Settings
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QueryLocationPrefPage : ContentPage, IPageLifetime
	{
		public QueryLocationPrefPage()
		{
            InitializeComponent();
		}

		public void CleanupPage()
		{
		}
	}
}
