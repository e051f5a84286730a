/*
 * Modal Xamarin.Forms page that loads its compiled XAML layout on construction and drops its view
 * model binding when cleanup is requested.
 */
using MELNOVIK.Controls.FormTable;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class EditEmailPage : Controls.ModalPage, IPageLifetime
   {
      public EditEmailPage()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Child elements inherit the page's BindingContext, so setting it to null here also clears
      /// it on every form that inherits it.
      /// </summary>
      public void CleanupPage()
      {
         //Unbind all of the forms in this page
         this.BindingContext = null;
      }
   }
}
