/*
 * Builds the page from its compiled XAML markup when the page is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using VMContest = MELNOVIK.ViewModels.Contests;

namespace MELNOVIK.Views.Contest
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime, IRequiresKeyboardOverlapHelp
	{
		public SportsPlaySlipPage2()
		{
			// Creates the controls declared in XAML; fields for named elements stay null until
			// this call runs.
			InitializeComponent();
		}
	}

}
