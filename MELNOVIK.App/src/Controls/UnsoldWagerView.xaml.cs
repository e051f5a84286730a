/*
 * Code-behind for a Xamarin.Forms view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class UnsoldWagerView : ContentView
	{
		public UnsoldWagerView ()
		{
			// Builds the view's content from its XAML definition.
			InitializeComponent ();
		}
	}
}
