using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListPage : ContentPage, MELNOVIK.ViewModels.IPageLifetime
    {
        /// <summary>
        /// Called when the app retires the page; clearing BindingContext drops the data link so the
        /// page can be released.
        /// </summary>
        public void CleanupPage()
        {
            BindingContext = null;
        }

        // The list's templates (GameListPage.InitializeComponent) hand on to the cells its pieces build.
        private object CreatePsTotMlCell() => LoadDataTemplate().CreateContent();

        private object CreateBaseballCell() => CreateGameCell();

        // No piece builds a matchup cell: the spread/total/money-line cell hides the prices a game lacks.
        private object CreateMatchupCell() => CreatePsTotMlCell();

        private object CreateSoccerCell() => new ac { parentValues = new object[] { this } }.LoadDataTemplate();

        private object CreateTntCell() => LoadGameCell();

        private object CreateTntLineCell() => new TeamCellTemplate { parentValues = new object[] { this } }.LoadDataTemplate();

        private object CreateGroupHeaderCell() => LoadGroupHeaderTemplate();
    }
}
