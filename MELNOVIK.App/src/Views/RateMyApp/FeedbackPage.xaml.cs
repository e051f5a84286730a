/*
 * Content view that builds its compiled XAML layout and binds it to a view model.
 */
using System;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.RateMyApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    /// <summary>
    /// FeedbackPage.
    /// </summary>
    public partial class FeedbackPage : ContentView
    {
        public FeedbackPage()
        {
            try 
            {
                InitializeComponent();
                // Each FeedbackPage gets a newly constructed VMRateMyApp as its binding context,
                // which its XAML bindings read from.
                BindingContext = new VMRateMyApp(); 
            } catch (Exception ) { throw; }
        }
    }
}
