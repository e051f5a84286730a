using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

namespace MELNOVIK.Views.Contest;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ActiveEntriesPage : ContentPage, IPageLifetime
{
	#region Class Instance Fields
	#endregion

	#region Class Constructors
	#endregion

	#region Class Properties
	#endregion

	#region Class Methods
	#endregion
}
