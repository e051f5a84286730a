/*
 * ContentPage code-behind that builds its compiled XAML layout in the constructor and gives
 * IPageLifetime a CleanupPage with an empty body.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Registration.WorkflowA
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FormPage : ContentPage, IPageLifetime
    {
        public FormPage()
        {
            InitializeComponent();
		}

		public void CleanupPage()
		{
		}
	}
}
