/*
 * Code-behind that constructs the page from its compiled XAML and adds no behaviour of its own.
 */
using Xamarin.Forms;

using MELNOVIK.ViewModels;
using MELNOVIK.Utility;
using MELNOVIK.Common;
using MELNOVIK.Views.Common;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
	// Page that displays result of the submitted sports picks
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SubmitSportsPicksResultPage : ContentPage, IPageLifetime
	{
		public SubmitSportsPicksResultPage()
		{
			InitializeComponent();
		}

		
		/// <summary>
		/// Empty, so calling it leaves the page unchanged.
		/// </summary>
		public void CleanupPage()
		{			
		}
	}
}
