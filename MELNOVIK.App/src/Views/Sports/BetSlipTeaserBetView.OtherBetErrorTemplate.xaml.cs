/*
 * Builds the bet-error item template: each item becomes a label showing the item through the
 * BetErrorToString converter, colored by the error foreground resource.
 */
using Xamarin.Forms;

namespace MELNOVIK.Views.Sports
{
	public partial class BetSlipTeaserBetView : ContentView
	{
		private DataTemplate CreateBetErrorTemplate()
		{
			return new DataTemplate(() =>
			{
				Label label = new Label();
				// The lookup runs whenever the template creates a label; a missing key leaves the
				// converter null.
				label.SetBinding(Label.TextProperty, new Binding(".", converter: (IValueConverter)FindStaticResource("BetErrorToString")));
				label.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
				return label;
			});
		}

		private object FindStaticResource(string key)
		{
			object value;
			// View resources are checked before application resources.
			if (Resources != null && Resources.TryGetValue(key, out value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
