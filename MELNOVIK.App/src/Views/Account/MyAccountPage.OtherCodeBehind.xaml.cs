/*
 * Builds the my-account page from XAML and releases its view model, binding context, content,
 * PageContainerLayout and PageHeader when CleanupPage runs.
 */
using MELNOVIK.Controls;
using MELNOVIK.Managers;
using MELNOVIK.Model;
using MELNOVIK.Services;
using MELNOVIK.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountPage : ContentPage, IPageLifetime
    {
        public MyAccountPage ()
        {
            InitializeComponent ();
        }

        public void CleanupPage()
        {
            this.ViewModel = null;
            this.BindingContext = null;
            this.Content = null;
            this.PageContainerLayout = null;
            this.PageHeader = null;
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
        }
    }
}
