/*
 * Wraps one contest entry for display under its group. It exposes the entry's sequence, wager
 * format and current-leg pick count, and works out once, at construction, whether the entry still
 * needs picks. It reads the current leg through the containing EntryGroup, so that group must
 * already hold its model before any entry is built.
 */
using System;
using MELNOVIK.Model.Contests;

namespace MELNOVIK.ViewModels.Contests
{
    public class Entry
    {
        private readonly ContestEntry _contestEntry;


        public Entry(ContestEntry contestEntry, EntryGroup containingGroup)
        {
            _contestEntry = contestEntry ?? throw new ArgumentNullException(nameof(contestEntry));
            ContainingGroup = containingGroup ?? throw new ArgumentNullException(nameof(containingGroup));

            // The warning applies only while a current leg exists and is Active. For example, a
            // single-wager entry with 0 wagers warns, and a multi-pick leg with NumPicks 3 and 2
            // existing wagers warns because 3 > 2.
            if (containingGroup.CurrentLeg != null && containingGroup.CurrentLeg.LegStatus == ContestLegStatus.Active)
            {
                if (_contestEntry.WagerFormat == WagerFormat.SingleWager)
                {
                    PicksNeededWarning = _contestEntry.ExistingCurrentLegWagers == 0;
                }
                else
                {
                    PicksNeededWarning = containingGroup.CurrentLeg != null &&
                                         containingGroup.CurrentLeg.NumPicks > _contestEntry.ExistingCurrentLegWagers;
                }
            }
            else
            {
                PicksNeededWarning = false;
            }
        }


        internal int EntryId => _contestEntry.Id;

        public byte EntrySeq => _contestEntry.EntrySeq;
        public WagerFormat WagerFormat => _contestEntry.WagerFormat;
        public byte PicksMade => _contestEntry.ExistingCurrentLegWagers;
        public bool PicksNeededWarning { get; }
        public EntryGroup ContainingGroup { get; }

        /// <summary>
        /// An entry is selectable when a current leg exists, except on leg 1 with status
        /// INACTIVE_TOO_MANY_MISSED. The same status on leg 2 or later still allows selection.
        /// </summary>
        public bool CanSelect => ContainingGroup.CurrentLeg != null && (ContainingGroup.CurrentLeg.Leg > 1 || ContainingGroup.CurrentLeg.LegStatus != ContestLegStatus.INACTIVE_TOO_MANY_MISSED);
        public bool IsCurrentLegActive =>
            ContainingGroup.CurrentLeg?.LegStatus == ContestLegStatus.Active;
    }
}
