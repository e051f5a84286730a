using EVROLIN.Model;
using MELNOVIK.ViewModels.Live;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Picks the control template a live prop is drawn with: three tiles for three-way markets, the total
    /// points and two odds tiles for markets with a points caption, points and odds tiles for spreads and
    /// handicaps, two odds tiles otherwise, and EmptyTemplate while there is no prop.
    /// </summary>
    public class PropToControlTemplateConverter : BindableObject, IValueConverter
    {
        public ControlTemplate EmptyTemplate { get; set; }
        public ControlTemplate TwoWayTemplate { get; set; }
        public ControlTemplate TwoWayReversedTemplate { get; set; }
        public ControlTemplate TwoWayInstancedReversedTemplate { get; set; }
        public ControlTemplate ThreeWayTemplate { get; set; }
        public ControlTemplate PointSpreadTemplate { get; set; }
        public ControlTemplate OverUnderTemplate { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is VmProp prop))
                return EmptyTemplate;

            if (prop.Outcome3 != null || MarketID.GetMarketData(prop.Market).NumOutcomes == 3)
                return ThreeWayTemplate;

            if (prop.PointsShortName != null)
                return OverUnderTemplate;

            switch (prop.Market.MarketType)
            {
                case MarketType.Spread:
                case MarketType.AltSpread:
                case MarketType.Handicap:
                    return PointSpreadTemplate;
            }

            return TwoWayTemplate;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
