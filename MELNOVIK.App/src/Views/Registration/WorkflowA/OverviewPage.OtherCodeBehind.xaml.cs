/*
 * ContentPage code-behind that only loads its XAML-compiled layout in the constructor and
 * implements IPageLifetime through a CleanupPage that does nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Framework;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Registration.WorkflowA
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OverviewPage : ContentPage, IPageLifetime
    {
        public OverviewPage()
        {
            InitializeComponent();
		}

		public void CleanupPage()
		{
		}
	}
}
