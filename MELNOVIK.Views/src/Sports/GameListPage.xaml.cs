namespace MELNOVIK.Views.Sports;

using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;

/// <summary>
/// Page For displaying a list of schedule/game dates
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class GameListPage : ContentPage, IPageLifetime
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GameListPage"/> class.
    /// </summary>
    public GameListPage()
	{
		// Builds the XAML tree, including the template selector resources; named elements are null
		// until this runs.
		InitializeComponent();
	}
}
