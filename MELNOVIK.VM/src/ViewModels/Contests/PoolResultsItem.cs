/*
 * One row of pool results. It is either a real entry, with its place turned into display text, or
 * a row built only from a place and a count of further entries.
 */
using System;
using System.Runtime.CompilerServices;
using MELNOVIK.Model.Contests;

namespace MELNOVIK.ViewModels.Contests
{
    public class PoolResultsItem
    {
        private readonly decimal _points;

        public PoolResultsItem(PoolResultsEntry entry, bool isMyEntry)
        {
            if (entry == null)
                throw new ArgumentNullException(nameof(entry));

            IsMyEntry = isMyEntry;
            Place = entry.Place;
            TieFlag = entry.TieFlag;
            EntryDesc = entry.EntryDesc;
            _points = entry.Points;
            MoreCount = 0;

            // Special place codes map to "L", "Cut" or "DQ". Any other place prints its number,
            // with a "T" added when tied; for example, place 3 tied gives "3T".
            switch (entry.Place)
            {
                case PoolResultsEntry.PLACE_NOTAWINNER:
                    PlaceText = "L";
                    break;

                case PoolResultsEntry.PLACE_CUT:
                    PlaceText = "Cut";
                    break;

                case PoolResultsEntry.PLACE_DQ_NUMPICKS:
                case PoolResultsEntry.PLACE_DQ_ENTRYDATE:
                case PoolResultsEntry.PLACE_DQ_LOCATION:
                    PlaceText = "DQ";
                    break;

                default:
                    PlaceText = (TieFlag) ? $"{entry.Place}T" : $"{entry.Place}";
                    break;
            }
        }

        /// <summary>
        /// This row has no place text, description or points, is flagged as tied, and carries only
        /// the place and MoreCount.
        /// </summary>
        public PoolResultsItem(int place, int moreCount)
        {
            IsMyEntry = false;
            Place = place;
            TieFlag = true;
            PlaceText = null;
            EntryDesc = null;
            _points = 0;
            MoreCount = moreCount;
        }

        public bool IsMyEntry { get; }
        public int Place { get; }
        public bool TieFlag { get; }
        public string PlaceText { get; }
        public string EntryDesc { get; }
        public decimal Points => _points;

        public int MoreCount { get; }
    }
}
