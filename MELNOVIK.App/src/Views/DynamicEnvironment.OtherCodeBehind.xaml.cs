/*
 * Code-behind for a compiled XAML page whose header and footer grid rows can be resized from code.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DynamicEnvironment : ContentPage
	{
        public DynamicEnvironment()
		{
			InitializeComponent();
		}

        public void updateValuesForHeaderAndFooter(double headerValue, double footerValue)
        {
            // Each row is set to Auto and then to the given double, which converts to an absolute
            // GridLength, so the final height is that value: 40 gives a 40-unit row.
            this.HeaderRow.Height = GridLength.Auto;
            this.HeaderRow.Height = headerValue;
            this.HeaderRow.Height = headerValue;
            this.FooterRow.Height = GridLength.Auto;
            this.FooterRow.Height = footerValue;
        }
    }
}
