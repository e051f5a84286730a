/*
 * Supplies contest screens with two template selectors that pick a DataTemplate per bound item and
 * a converter that derives a boolean from an entry leg. Each selector returns null for items of
 * any other type.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

namespace MELNOVIK.Views.Contest
{
    public class PoolResultsItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NormalItemTemplate { get; set; }
        public DataTemplate MoreItemTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is PoolResultsItem entry)
            {
                // A MoreCount of 3 selects MoreItemTemplate, while 0 or a negative count selects
                // NormalItemTemplate.
                if (entry.MoreCount > 0)
                { return MoreItemTemplate; }
                else
                { return NormalItemTemplate; }
            }

            return null;
        }
    }

    public class EntryLegToEposPicksRequiredConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is EntryLeg el)
            {
                // Yields true only when picks can be submitted, AW picks are disallowed and EPOS
                // picks are allowed; any other combination, or a non-EntryLeg value, gives false.
                if (el.CanSubmitPicks)
                    if (!el.Contest.AllowAwPicks)
                        if (el.Contest.AllowEposPicks)
                            return true;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws on every call, so bindings using this converter must not write back.
            throw new NotImplementedException();
        }
    }

    public class SportsDetailTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate TotalScoreTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is MELNOVIK.Model.Contests.ContestWagerDetailSports spDetail)
            {
                // Only the CorrectTotalScore play gets TotalScoreTemplate.
                if (spDetail.Play == MELNOVIK.Model.Sports.GamePlay.CorrectTotalScore)
                { return TotalScoreTemplate; }
                else
                { return DefaultTemplate; }
            }

            return null;
        }
    }
}
