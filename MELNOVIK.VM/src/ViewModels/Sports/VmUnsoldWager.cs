/*
 * Wraps an unsold wager together with a display description: parlays get a description computed
 * from the bet count and team count, teasers reuse the wager's own text, and other wager types get
 * none.
 */
using System;

using MS = MELNOVIK.Model.Sports;

namespace MELNOVIK.ViewModels.Sports
{
    public class VmUnsoldWager
    {
        public VmUnsoldWager(MS.WagerUnsold wager)
        {
            Wager = wager ?? throw new ArgumentNullException(nameof(wager));  // defensive

            if (wager.WagerType == MS.WagerType.Parlay)
            {
                int numTeams;

                if (wager.Combos > 0)
                {
                    numTeams = 2;

                    // Bit k of Combos stands for a parlay of k+2 teams, and the loop stops at the
                    // lowest set bit. For example, Combos = 4 sets bit 2, giving 4 teams. If none
                    // of bits 0 to 28 is set, the loop ends with numTeams at 31.
                    for (; numTeams < 31; numTeams++)
                    {
                        int bit = 1 << (numTeams - 2);
                        if ((wager.Combos & bit) != 0)
                            break;
                    }
                }
                else
                {
                    numTeams = wager.Selections.Count;
                }

                WagerDesc = ParlayBetTypeOption.CalculateBetDescription(wager.NumberOfBets, numTeams);
            }
            else if (wager.WagerType == MS.WagerType.Teaser)
            {
                WagerDesc = wager.Desc;
            }
            else
            {
                WagerDesc = null;
            }
        }


        public MS.WagerUnsold Wager { get; }
        public string WagerDesc { get; }
    }
}
