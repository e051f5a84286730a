/*
 * Defines a Xamarin.Forms page whose layout comes from its XAML, which is compiled at build time;
 * the page adds no logic of its own.
 */
using MELNOVIK.ViewModels.Info;


using MELNOVIK.Model;


using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesPage : ContentPage 
    {
        //Method
        public MessagesPage()
        {
            // Builds the controls declared in the XAML, so any constructor code that uses named
            // elements must come after this call.
            this.InitializeComponent();
        }
    }
}
