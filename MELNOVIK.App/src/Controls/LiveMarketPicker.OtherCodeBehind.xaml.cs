/*
 * Lets the user choose one MarketID from Markets through an action sheet, and keeps SelectedMarket
 * pointing at a market in the current list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELNOVIK.Interfaces.Services;
using MELNOVIK.Model;
using EVROLIN.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveMarketPicker : ContentView
    {
        public LiveMarketPicker()
        {
            InitializeComponent();
        }

        public IList<MarketID> Markets
        {
            get => (IList<MarketID>) GetValue(MarketsProperty);
            set { SetValue(MarketsProperty, value); }
        }

        public MarketID SelectedMarket
        {
            get => (MarketID) GetValue(SelectedMarketProperty);
            set { SetValue(SelectedMarketProperty, value); }
        }

        public IValueConverter DisplayValueConverter
        {
            get => (IValueConverter) GetValue(DisplayValueConverterProperty);
            set { SetValue(DisplayValueConverterProperty, value); }
        }

        static void MarketsPropertyChanged(BindableObject bindable, object OldValue, object NewValue)
        {
            var picker = (LiveMarketPicker) bindable;
            var markets = NewValue as IList<MarketID>;
            if (markets == null || markets.Count == 0) return;
            // When a new non-empty list lacks the current selection, a null one included, the
            // first market is selected. A null or empty list leaves SelectedMarket as it was.
            if (!markets.Contains(picker.SelectedMarket))
            {
                picker.SelectedMarket = markets[0];
            }
        }

        static void SelectedMarketPropertyChanged(BindableObject bindable, object OldValue, object NewValue)
        {
        }

        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var markets = Markets;
            if (markets == null || markets.Count == 0) return;
            var options = markets
                .Select(m => DisplayValueConverter?.Convert(m, typeof(string), null, CultureInfo.CurrentCulture)?.ToString() ?? m.ToString())
                .ToArray();
            var result = await Application.Current.MainPage.DisplayActionSheet(null, "Cancel", null, options);
            // Cancel or dismissing the sheet gives a result that is not among the options, unless
            // a label is Cancel itself, so index is -1 and nothing changes. With two equal labels
            // IndexOf finds the first, so the later market cannot be picked.
            var index = Array.IndexOf(options, result);
            if (index >= 0)
            {
                SelectedMarket = markets[index];
            }
        }
    }
}
