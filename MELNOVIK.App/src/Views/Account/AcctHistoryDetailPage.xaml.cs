/*
 * A page built from compiled XAML that, on its cleanup call, clears its binding context so it no
 * longer refers to its view model.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class AcctHistoryDetailPage : ContentPage, IPageLifetime
  {
    public AcctHistoryDetailPage()
    {
      InitializeComponent ();
    }

    #region IPageLifetime

    public void CleanupPage()
    {
      // Child elements inherit this binding context, so clearing it here also detaches their
      // bindings from the view model.
      BindingContext = null;
    }

    #endregion
  }
}
