/*
 * Compiled XAML view for editing a straight bet. It declares a FocusNextElementRequested event and
 * a FocusFirstElement method, and has a risk amount completion handler; the method and the handler
 * have empty bodies.
 */
using System;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditStraightBetView : ContentView
    {
        public EditStraightBetView()
        {
            InitializeComponent();
        }

        public event EventHandler<EventArgs> FocusNextElementRequested;

        public void FocusFirstElement()
        {
        }

        void RiskAmountEntry_OnCompleted(object sender, EventArgs e)
        {
        }
    }
}
