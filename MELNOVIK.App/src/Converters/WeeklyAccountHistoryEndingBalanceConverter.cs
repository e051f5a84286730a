using System;
using System.Globalization;
using MELNOVIK.Model.Account;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// A week's ending balance: the balance brought forward plus the week's signed totals (tickets
    /// sold and paid, casino, deposits/withdrawals, taxes and adjustments), the same rows the
    /// account history summary lists between the beginning and the ending balance.
    /// </summary>
    public class WeeklyAccountHistoryEndingBalanceConverter : BindableObject, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is AcctHistSummaryItem item))
                return null;

            return item.BalanceForward + item.TicketsSold + item.TicketsPaid + item.Casino
                   + item.DepWD + item.Tax + item.Adjustments;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
