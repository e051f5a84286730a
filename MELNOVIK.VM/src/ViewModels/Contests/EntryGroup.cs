/*
 * Groups the active-entry view models of one contest, building an Entry for each model entry and
 * exposing the contest name and current leg that those entries read.
 */
using System;
using System.Linq;
using MELNOVIK.Model.Contests;

namespace MELNOVIK.ViewModels.Contests
{
    public sealed class EntryGroup : CollectionViewGroup<Entry>
    {
        private readonly ContestEntryGroup _contestEntryGroup;


        public EntryGroup(ContestEntryGroup contestEntryGroup)
        {
            _contestEntryGroup = contestEntryGroup ?? throw new ArgumentNullException(nameof(contestEntryGroup));
            // This runs after _contestEntryGroup is set, because each Entry constructor reads
            // CurrentLeg through this group.
            AddRange(contestEntryGroup.Entries.Select(e => new Entry(e, this)));
        }

        public string ContestName => _contestEntryGroup.ContestName;
        public bool HasCurrentLeg => _contestEntryGroup.CurrentLeg != null;
        public ContestLeg CurrentLeg => _contestEntryGroup.CurrentLeg;
        /// <summary>
        /// This is evaluated over the entries on every read, not cached.
        /// </summary>
        public bool HasPicksNeededWarnings => this.Any(e => e.PicksNeededWarning);
    }
}
