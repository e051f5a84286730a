/*
 * ContentPage code-behind that loads its compiled XAML in the constructor and implements
 * IPageLifetime with an empty CleanupPage, so calling cleanup has no effect.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Framework;

namespace MELNOVIK.Views.Registration.WorkflowA
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmPage : ContentPage, IPageLifetime
	{
        public ConfirmPage()
        {
            InitializeComponent();
		}

		public void CleanupPage()
		{
		}
	}
}
