/*
 * Xamarin.Forms page whose constructor builds its layout from the XAML compiled with it, and adds
 * no other logic.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PXPVipPreferedDepositPage : ContentPage
    {
        public PXPVipPreferedDepositPage()
        {
            try
            {
               // InitializeComponent is generated from the page's XAML and creates the controls it
               // declares.
               InitializeComponent();
            }
            catch (Exception e)
            {
            }

        }
    }
}
