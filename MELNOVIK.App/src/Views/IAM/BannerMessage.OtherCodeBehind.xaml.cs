/*
 * Code-behind for an embeddable view that builds its content from compiled XAML on construction.
 */
using Xamarin.Forms;
using MELNOVIK.Utility;
using MELNOVIK.Common;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.IAM
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BannerMessage : ContentView
	{
		public BannerMessage()
		{
			InitializeComponent();
		}
	}
}
