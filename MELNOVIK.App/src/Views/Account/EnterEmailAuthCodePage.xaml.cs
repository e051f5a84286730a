using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{

   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class EnterEmailAuthCodePage : ModalPage, IPageLifetime
   {

      public EnterEmailAuthCodePage()
      {
         // Builds the page from its XAML, which the class attribute compiles ahead of time.
         InitializeComponent();
      }


      public void CleanupPage()
      {
         // Clearing the binding context detaches the view model from this page's bindings.
         BindingContext = null;
      }
   }
}
