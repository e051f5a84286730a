/*
 * Describes one leg of a contest entry: the pick count the leg requires, the sports picks already
 * submitted in its wagers, and whether more can still be submitted. All counts are fixed at
 * construction, and only the current leg carries a command for making picks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MELNOVIK.Model.Contests;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ViewModels.Contests
{
    public class EntryLeg
    {
        public EntryLeg(Contest contest, ContestLeg leg, bool isCurrentLeg, byte entrySeq, IList<ContestWager> legWagers, ICommand makePicksCommand = null)
        {
            Contest = contest ?? throw new ArgumentNullException(nameof(contest));
            Leg = leg ?? throw new ArgumentNullException(nameof(leg));
            EntrySeq = entrySeq;
            LegWagers = legWagers ?? throw new ArgumentNullException(nameof(legWagers));
            IsCurrentLeg = isCurrentLeg;
            PicksRequired = leg.NumPicks;
            if (isCurrentLeg)
            {
                // A current leg must be given a command. For any other leg the argument is ignored
                // and MakePicksCommand stays null.
                MakePicksCommand = makePicksCommand ?? throw new ArgumentNullException(nameof(makePicksCommand));
            }
            else
            {
                MakePicksCommand = null;
            }

            int picks = 0;
            // Picks are only counted for Sports contests, leaving out Punt plays and the total score
            // tie breaker. Other contest types report 0. Every detail must be a
            // ContestWagerDetailSports, or the cast throws.
            if (Contest.ContestType == ContestType.Sports)
            {
                // Example: two wagers with 3 and 2 details, one of which is a Punt play, give 4
                // picks.
                picks = LegWagers.Sum(w =>
                    w.Details.Count(d => ((ContestWagerDetailSports) d).Play is not (GamePlay.Punt or GamePlay.CorrectTotalScore)));
            }

            PicksSubmitted = picks;
        }

        public Contest Contest { get; }
        public ContestLeg Leg { get; }
        public byte EntrySeq { get; }
        public IList<ContestWager> LegWagers { get; }
        public bool IsCurrentLeg { get; }
        public int PicksRequired { get; }
        public int PicksSubmitted { get; }
        /// <summary>
        /// This uses &gt;=, so submitting more picks than required still counts as complete. For
        /// non-Sports contests PicksSubmitted is 0, so this is true only when PicksRequired is 0 or
        /// less.
        /// </summary>
        public bool AllPicksSubmitted => PicksSubmitted >= PicksRequired;
        /// <summary>
        /// All three must hold: this is the current leg, picks are short of the requirement, and
        /// the leg status is Active.
        /// </summary>
        public bool CanSubmitPicks => IsCurrentLeg && PicksSubmitted < PicksRequired && Leg.LegStatus == ContestLegStatus.Active;
        public bool HasPicks => PicksSubmitted > 0;
        public ICommand MakePicksCommand { get; }
    }
}
