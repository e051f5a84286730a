/*
 * A Xamarin.Forms view that shows the chosen market as a label and, when tapped, lets the user
 * pick another from an action sheet. Setting Markets decides whether the picker is enabled and
 * whether the expander icon shows. Setting SelectedMarket refreshes the label text.
 * DisplayValueConverter formats both the label and the sheet entries. A pick in the sheet is
 * written back to SelectedMarket, whose change callback then updates the label.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EVROLIN.Model;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LiveMarketPicker : ContentView
	{
		/// <summary>
		/// Changing this list only recomputes the enabled state and the icon; SelectedMarket is
		/// left as it was.
		/// </summary>
		public static readonly BindableProperty MarketsProperty =
			BindableProperty.Create(
				nameof(Markets), typeof(IList<MarketID>), typeof(LiveMarketPicker), null,
				propertyChanged: MarketsPropertyChanged);

		public static readonly BindableProperty SelectedMarketProperty =
			BindableProperty.Create(
				nameof(SelectedMarket), typeof(MarketID), typeof(LiveMarketPicker), MarketID.Empty,
				propertyChanged: SelectedMarketPropertyChanged);

		public static readonly BindableProperty DisplayValueConverterProperty =
			BindableProperty.Create(
				nameof(DisplayValueConverter), typeof(IValueConverter), typeof(LiveMarketPicker), null);

		public LiveMarketPicker()
		{
			InitializeComponent();
			// Starts disabled, with no icon and a blank label, until Markets is set.
			this.IsEnabled = false;
			this.ExpanderIcon.IsVisible = false;
			this.SelectedItemLabel.Text = string.Empty;
			this.TapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
		}

		public IList<MarketID> Markets
		{
			get { return (IList<MarketID>)GetValue(MarketsProperty); }
			set { SetValue(MarketsProperty, value); }
		}

		public MarketID SelectedMarket
		{
			get { return (MarketID)GetValue(SelectedMarketProperty); }
			set { SetValue(SelectedMarketProperty, value); }
		}

		public IValueConverter DisplayValueConverter
		{
			get { return (IValueConverter)GetValue(DisplayValueConverterProperty); }
			set { SetValue(DisplayValueConverterProperty, value); }
		}

		private static void MarketsPropertyChanged(BindableObject bindable, object OldValue, object NewValue)
		{
			LiveMarketPicker picker = (LiveMarketPicker)bindable;
			IList<MarketID> markets = NewValue as IList<MarketID>;
			// A null or empty list disables the picker, so taps return at once.
			if (markets == null || markets.Count == 0)
			{
				picker.ExpanderIcon.IsVisible = false;
				picker.IsEnabled = false;
			}
			else if (markets.Count == 1)
			{
				// Only a single market is an option.  No option to change,
				// so the expander icon isn't shown.
				picker.ExpanderIcon.IsVisible = false;
				picker.IsEnabled = true;
			}
			else
			{
				picker.ExpanderIcon.IsVisible = true;
				picker.IsEnabled = true;
			}
		}

		private static void SelectedMarketPropertyChanged(BindableObject bindable, object OldValue, object NewValue)
		{
			LiveMarketPicker picker = (LiveMarketPicker)bindable;
			MarketID market = (MarketID)NewValue;
			if (market.Equals(MarketID.Empty))
			{
				picker.SelectedItemLabel.Text = string.Empty;
			}
			else
			{
				// The converter is read only here, so setting DisplayValueConverter later does not
				// refresh a label that is already shown.
				picker.SelectedItemLabel.Text = picker.ConvertToDisplayValue(market);
			}
		}

		private string ConvertToDisplayValue(MarketID marketId)
		{
			if (this.DisplayValueConverter != null)
			{
				// The converter gets no parameter and the current UI culture, and its result is
				// cast to string.
				return (string)this.DisplayValueConverter.Convert(
						marketId,
						typeof(string),
						null,
						System.Globalization.CultureInfo.CurrentUICulture);
			}
			else
			{
				return marketId.ToString();
			}
		}

		async void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
		{		
			// Only work if the picker is enabled.
			if (!this.IsEnabled)
			{
				return;
			}

			string title = "Select Market";
			// The entries are rebuilt on each tap in the same order as Markets, so an index in
			// this list is also an index in Markets.
			List<string> markets = this.Markets.Select(m => ConvertToDisplayValue(m)).ToList();
			string destroy = "Cancel";
			string result = await Application.Current.MainPage.DisplayActionSheet(title, destroy, null, markets.ToArray());
			// A result that is not among the entries, such as the cancel button, gives -1. IndexOf
			// takes the first match, so two markets with the same display text both resolve to the
			// first one.
			int selection = markets.IndexOf(result);
			if (selection < 0)
			{
				return;
			}

			// This assignment fires SelectedMarketPropertyChanged, which updates the label.
			this.SelectedMarket = this.Markets[selection];
		}
	}
}
