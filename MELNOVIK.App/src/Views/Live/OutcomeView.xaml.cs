/*
 * Shows an outcome's program logo. Setting Outcome binds the view. If a live inventory view model
 * exists, it also picks a white logo from the stock image service and records the choice with
 * analytics.
 */
using MELNOVIK.Services;
using MELNOVIK.ViewModels.Live;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    public partial class OutcomeView : ContentView
    {
        public VmOutcome Outcome
        {
            set
            {
                this.BindingContext = value;
                VmLiveInventory vm = App.Instance.LiveInventory as VmLiveInventory;
                IStockImageService stockImgSrvc = App.Instance.ImageServices.GetStockImageService();
                if (vm != null)
                {
                    Actions act = null;
                    string action;
                    // A highlighted marker wins while no confirm-bet dialog is open, so its
                    // current outcome's logo is used with LogomarkerSelected; otherwise the logo
                    // comes from the new outcome's type at this view's size, and act stays null.
                    if (vm.HighlightedMarker != null && vm.ConfirmBetDlgVisible == false)
                    {
                        action = stockImgSrvc.GetProgramLogoByOutcome(Color.White,
                            vm.HighlightedMarker.CurrentOutcome.OutcomeTypeName_TYPEDS);
                        act = Actions.LogomarkerSelected;
                    }
                    else
                    {
                        action = stockImgSrvc.GetProgramLogoByOutcome(Color.White,
                            Width,
                            Height,
                            value?.OutcomeTypeName_TYPEDS);
                    }
                    // The service supplies a name without an extension, and the image loads from
                    // that name plus .png.
                    this.Image.Image = ImageSource.FromFile($"{action}.png");
                    App.Instance.AnalyticsService.Track(AppConstant.AnalyticsTrackResource.LOGOPROGRAM, "resource", value?.OutcomeTypeName_TYPEDS, "application", act);
                }
            }
        }

        public OutcomeView()
        {
            this.InitializeComponent();
        }
    }
}
