using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELNOVIK.Model.Contests;
using MELNOVIK.Model.Sports;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Win-loss record of a leg's graded picks, e.g. " (3-1)" with Prefix " (" and Suffix ")";
    /// pushes are added as a third number ("3-1-1"). The total score tiebreaker is not a pick and
    /// is left out. Empty until a pick is graded.
    /// </summary>
    public class WagerDetailsToWinLosRecordTextConverter : BindableObject, IValueConverter
    {
        public string Prefix { get; set; }
        public string Suffix { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var graded = (value as IEnumerable<ContestWagerDetailSports>)?
                .Where(d => d != null && d.Graded && d.Play != GamePlay.CorrectTotalScore)
                .ToList();
            if (graded == null || graded.Count == 0)
                return string.Empty;

            var wins = graded.Count(d => d.Result == WagerResult.Win || d.Result == WagerResult.WinHalf);
            var losses = graded.Count(d => d.Result == WagerResult.Lose || d.Result == WagerResult.LoseHalf);
            var pushes = graded.Count(d => d.Result == WagerResult.Push);

            var record = pushes > 0 ? $"{wins}-{losses}-{pushes}" : $"{wins}-{losses}";
            return Prefix + record + Suffix;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
