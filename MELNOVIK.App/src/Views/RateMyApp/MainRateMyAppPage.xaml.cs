/*
 * Builds a Xamarin.Forms view from its compiled XAML and binds it to a new VMRateMyApp view model.
 */
using System;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.RateMyApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainRateMyAppPage : ContentView
    {
        public MainRateMyAppPage()
        {
            try
            {
                InitializeComponent();
                // Each instance gets its own view model.
                BindingContext = new VMRateMyApp();
            }
            catch (Exception exception)
            {
                // Rethrows with the original stack trace, so callers see the failure from
                // InitializeComponent or the view model constructor.
                throw;
            }
        }
    }
}
