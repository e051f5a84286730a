/*
 * Drives a wallet-transfer page: a swap tap runs the view model's swap command while fading both
 * wallet views in and spinning the swap button, and cleanup detaches the binding context.
 */
namespace MELNOVIK.Views.Account
{
  using Xamarin.Forms;
  using Xamarin.Forms.Xaml;

  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class MasterWalletTransferPage : MELNOVIK.ViewModels.IPageLifetime
  {
    public MasterWalletTransferPage()
    {
      InitializeComponent();
    }

    public void CleanupPage()
    {
      BindingContext = null;
    }

    private async void SwapButton_OnTapped(object sender, System.EventArgs e)
    {
      var viewModel = BindingContext as MELNOVIK.ViewModels.Account.VmMasterWalletTransfer;

      if (viewModel == null)
      {
        return;
      }

      if (!viewModel.SwapDirectionCommand.CanExecute(null))
      {
        return;
      }

      // Hiding both views before the command runs lets the swapped values appear through the fade
      // rather than popping in.
      FromWallet.Opacity = 0;
      ToWallet.Opacity = 0;

      try
      {
        viewModel.SwapDirectionCommand.Execute(null);
        var fromWalletAnimation = FromWallet.FadeTo(1, 250);
        var toWalletAnimation = ToWallet.FadeTo(1, 250);
        var swapButtonAnimation = SwapButton.RotateTo(180, 250);

        await System.Threading.Tasks.Task.WhenAll(fromWalletAnimation, toWalletAnimation, swapButtonAnimation);
      }
      finally
      {
        // Resetting here keeps the next tap starting from zero rotation, since RotateTo targets an
        // absolute angle of 180.
        FromWallet.Opacity = 1;
        ToWallet.Opacity = 1;
        SwapButton.Rotation = 0;
      }
    }

    private void AmountEntry_OnCompleted(object sender, System.EventArgs e)
    {
      AmountEntry.Unfocus();
    }
  }
}
