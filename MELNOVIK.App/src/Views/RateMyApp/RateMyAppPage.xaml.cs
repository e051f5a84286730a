/*
 * Builds the rate-my-app view from its compiled XAML and binds it to a new VMRateMyApp view model.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.RateMyApp
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RateMyAppPage : ContentView
    {
        public RateMyAppPage()
        {
            try
            {
                InitializeComponent();
                BindingContext = new VMRateMyApp();
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so the page's creator sees the failure.
                throw;
            }
        }
    }
}
