/*
 * Code-behind for a sports play slip page: the constructor builds the list's group header and item
 * templates and the mandatory picks template, and the remaining methods respond to keyboard and
 * shift hooks. They keep the footer's height fixed while content shifts, hide the footer while the
 * keyboard is shown, and scroll the total-score tie-breaker game into view.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;
using MELNOVIK.Controls;

namespace MELNOVIK.Views.Contest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime, IRequiresKeyboardOverlapHelp
    {
        public SportsPlaySlipPage2()
        {
            InitializeComponent();

            ListView.GroupHeaderTemplate = LoadDataTemplate(new object[] { ListView, this });
            // One template instance is shared, so each cell load builds a fresh cell; the Insert
            // at index 3 below requires its view to be a StackLayout with at least three children.
            var openGameWithTotalScoreTemplate = new SelectionPairCellTemplate { parentValues = new object[] { ListView, this } };
            // The selector chooses per item among closed, open, and open-with-total-score
            // templates.
            ListView.ItemTemplate = new ContestGameListTemplateSelector
            {
                ClosedGameTemplate = CreateClosedGameItemTemplate(),
                OpenGameTemplate = new DataTemplate(CreateSelectionPairCell),
                OpenGameWithTotalScoreTemplate = new DataTemplate(() =>
                {
                    // The game's second pair goes under its first, as in the open game's cell.
                    var cell = (ViewCell)openGameWithTotalScoreTemplate.LoadDataTemplate();
                    ((StackLayout)cell.View).Children.Insert(3, CreateSelectionPairGrid("SelectionPair2"));
                    return cell;
                })
            };
            MandatoryPicksStack.ItemTemplate = CreateMandatorySelectionTemplate();
        }

        public void CleanupPage()
        {
            // Clearing the binding context detaches the page's bindings from its view model.
            BindingContext = null;
        }

        public void BeforeShiftUp()
        {
            // Pinning the request to the current height keeps the footer from resizing while
            // content shifts; -1 later restores automatic sizing.
            Footer.HeightRequest = Footer.Height;
        }

        public void AfterShiftDown()
        {
            Footer.HeightRequest = -1;
        }

        public async Task BeforeKeyboardShow()
        {
            Footer.IsVisible = false;
            // The 20 ms delay holds the awaiting caller briefly after hiding the footer.
            await Task.Delay(20);
        }

        public void AfterKeyboardHide()
        {
            Footer.IsVisible = true;
        }

        public void KeyboardShift(double translateY)
        {
            Footer.HeightRequest = Footer.Height;

            // `as` gives null for a missing or different view model, in which case nothing
            // scrolls.
            VmSportsPlaySlip2 vm = this.BindingContext as VmSportsPlaySlip2;
            if (vm != null)
            {
                if (vm.TotalScoreTieBreakerGame != null)
                {
                    this.ListView.ScrollTo(vm.TotalScoreTieBreakerGame,
                            ScrollToPosition.MakeVisible, animated: false);
                }
            }
        }

        public async void KeyboardUnshift()
        {
            Footer.HeightRequest = -1;
            // Being async void, callers cannot await this 250 ms slide back to the origin.
            await this.ListView.TranslateTo (0, 0, 250);
        }
    }
}
