/*
 * Shows a caption and image for a total points control. Setting Points acts only when a live
 * inventory view model exists. It may then write the selected bet line's extension percent into
 * the caption, and when the view is bound to a VmBetLine it sets the program-line toggle image and
 * tracks it.
 */
using MELNOVIK.Model;
using MELNOVIK.Services;
using MELNOVIK.ViewModels.Live;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    public partial class TotalPointsView : ContentView
    {
        public float Points
        {
            set
            {
                VmLiveInventory vm = App.Instance.LiveInventory as VmLiveInventory;
                IStockImageService stockImgSrvc = App.Instance.ImageServices.GetStockImageService();

                if (vm != null)
                {
                    if (vm.ProgramLineIndicator)
                    {
                        // The format string and value are paired here; with ExtensionPercent 12.5
                        // the caption becomes "12.5% " with a trailing space.
                        var caption = new object[]
                        {
                            "{0}% ",
                            vm.SelectedBetLine.ExtensionPercent
                        };
                        Caption = $"{string.Format(caption[0].ToString(), caption[1])}";
                    }
                    
                    if (BindingContext is VmBetLine)
                    {
                        Actions act;
                        // ToggleProgramLine returns the image name and hands back the analytics
                        // action through out; that name is also tracked as the resource.
                        string action = stockImgSrvc.ToggleProgramLine(Color.White, out act);
                        this.Image.Image = ImageSource.FromFile($"{action}.png");
                        App.Instance.AnalyticsService.Track(AppConstant.AnalyticsTrackResource.PROGRAMLINETOGGLE, "resource", action, "application", act);
                    }
                }
            }
        }

        /// <summary>
        /// Write-only; it goes straight into the label's text.
        /// </summary>
        public string Caption
        {
            set
            {
                this.label.Text = value;
            }
        }

        public TotalPointsView()
        {
            this.InitializeComponent();
        }
    }
}
