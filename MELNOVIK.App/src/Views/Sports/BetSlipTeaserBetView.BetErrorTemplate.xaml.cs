/*
 * Loads the view's XAML at runtime, fetches two named entry controls, and builds a bet-error
 * template whose label converts its item through a converter looked up in view, then application,
 * resources.
 */
using System.ComponentModel.Design;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.Converters;
using MELNOVIK.Extensions;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Views.Sports
{
	public partial class BetSlipTeaserBetView : ContentView
	{
		EntryEx RiskAmountEntry = null, WinAmountEntry = null;

		/// <summary>
		/// Loading must come before the FindByName calls, and a name that is not found leaves its
		/// field null.
		/// </summary>
		void __InitComponentRuntime()
		{
			Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(BetSlipTeaserBetView));
			RiskAmountEntry = this.FindByName<MELNOVIK.Controls.EntryEx>("RiskAmountEntry");
			WinAmountEntry = this.FindByName<MELNOVIK.Controls.EntryEx>("WinAmountEntry");
		}

		DataTemplate CreateBetErrorTemplate()
		{
			return new DataTemplate(() =>
			{
				var label = new Label();
				label.SetBinding(Label.TextProperty, new Binding(".", converter: FindConverter("BetErrorToString")));
				label.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
				return label;
			});
		}

		IValueConverter FindConverter(string key)
		{
			// A matching key that is not a converter returns null without checking application
			// resources.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value as IValueConverter;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value as IValueConverter;
			return null;
		}
	}
}
