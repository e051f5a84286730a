/*
 * Code-behind whose constructor only loads the view's paired XAML markup.
 */
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Views.Sports;

public partial class SportsHeaderView
{
    public SportsHeaderView()
    {
        InitializeComponent();
    }
}
