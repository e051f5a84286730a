/*
 * Root master-detail page that, whenever its binding context changes, hands itself to the
 * NavigationViewModel so the view model holds a reference to this page.
 */
using System;
using MELNOVIK.ViewModels;
using MELNOVIK.Views.Marketing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class MainPage : MasterDetailPage
    {
		public MainPage()
		{
			InitializeComponent();
		}

        void MainPage_BindingContextChanged(object sender, EventArgs e)
        {
            // The context must be a NavigationViewModel: any other type makes this cast throw, and
            // null fails on the next line.
            var vm = (NavigationViewModel)this.BindingContext ;
            vm.MainPage = this;
        }
    }
}
