/*
 * Picks a Xamarin.Forms data template for each contest game item from its status, whether a total
 * score is mandatory and which selection pairs are set. Both selectors send every game that is not
 * Open to ClosedGameTemplate; the second also splits open games by how many pairs they have. The
 * template properties are assigned from outside, and items that are not Game get null.
 */
using MELNOVIK.ViewModels.Contests;
using Xamarin.Forms;

using Game = MELNOVIK.ViewModels.Contests.Game;

namespace MELNOVIK.Views.Contest
{
    public class ContestGameListTemplateSelector : DataTemplateSelector
    {
        // Properties - Templates
        //
        public DataTemplate ClosedGameTemplate { get; set; }

        public DataTemplate OpenGameTemplate { get; set; }

        public DataTemplate OpenGameWithTotalScoreTemplate { get; set; }

        //
        // Methods

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is Game game)
            {
                // Any status other than Open returns here, before TotalScoreMandatory is read.
                if (game.GameStat != Model.Sports.GameStat.Open)
                    return ClosedGameTemplate;

                // Only a value of exactly true picks the total-score layout; anything else falls
                // to OpenGameTemplate.
                if (game.TotalScoreMandatory == true)
                    return OpenGameWithTotalScoreTemplate;
                else
                    return OpenGameTemplate;
            }

            return null;
        }
    }

    public class ContestGameListTemplateSelector2 : DataTemplateSelector
    {
        //
        // Properties - Templates

        public DataTemplate ClosedGameTemplate { get; set; }
        
        public DataTemplate SinglePairTemplate { get; set; }

        public DataTemplate DoublePairTemplate { get; set; }

        public DataTemplate SinglePairWithTotalScoreTemplate { get; set; }

        public DataTemplate DoublePairWithTotalScoreTemplate { get; set; }

        public DataTemplate TotalScoreOnlyTemplate { get; set; }

        //
        // Methods

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is Game game)
            {
                if (game.GameStat != Model.Sports.GameStat.Open)
                    return ClosedGameTemplate;

                if (game.TotalScoreMandatory == true)
                {
                    // SelectionPair2 is tested first, so a game with both pairs gets the double
                    // template; pair 1 alone gives single, and neither gives
                    // TotalScoreOnlyTemplate.
                    if (game.SelectionPair2 != null)
                        return DoublePairWithTotalScoreTemplate;
                    else if (game.SelectionPair1 != null)
                        return SinglePairWithTotalScoreTemplate;
                    else
                        return TotalScoreOnlyTemplate;
                }
                else
                {
                    // No template here covers a game without pairs, so it gets SinglePairTemplate
                    // even when SelectionPair1 is null.
                    if (game.SelectionPair2 != null)
                        return DoublePairTemplate;
                    else
                        return SinglePairTemplate;
                }
            }

            return null;
        }
    }
}
