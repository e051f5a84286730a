/*
 * Settings page where completing each entry moves keyboard focus to the next one, in the order
 * sports, cards, live presets one to four, then back to sports. CleanupPage is the only member
 * here beyond construction and these focus handlers.
 */
using System;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultBetAmountsPage : ContentPage, IPageLifetime
    {
        public DefaultBetAmountsPage()
        {
            InitializeComponent();
        }



        public void CleanupPage()
        {
            // Nulling the context drops the page's reference to its view model and detaches its
            // bindings.
            BindingContext = null;
        }
        
        private void SportsEntry_OnCompleted(object sender, EventArgs e)
        {
            CardsEntry.Focus();
        }

        private void CardsEntry_OnCompleted(object sender, EventArgs e)
        {
            LivePreset1Entry.Focus();
        }

        private void LivePreset1_OnCompleted(object sender, EventArgs e)
        {
            LivePreset2Entry.Focus();
        }

        private void LivePreset2_OnCompleted(object sender, EventArgs e)
        {
            LivePreset3Entry.Focus();
        }

        private void LivePreset3_OnCompleted(object sender, EventArgs e)
        {
            LivePreset4Entry.Focus();
        }

        private void LivePreset4_OnCompleted(object sender, EventArgs e)
        {
            // Wraps to the first entry, so completing fields cycles focus rather than ending.
            SportsEntry.Focus();
        }
    }
}
