/*
 * Wraps contest model objects in read-only contexts that view models can bind to, passing property
 * reads through to the wrapped object without copying them. Both constructors reject null, so
 * later getters can dereference the wrapped object.
 */
using MELNOVIK.Model.Contests;
using System;

namespace MELNOVIK.ViewModels.Contests
{
    public class EntryGroupContext
    {
        private readonly ContestEntryGroup _contestEntryGroup;

        public EntryGroupContext(ContestEntryGroup contestEntryGroup)
        {
            _contestEntryGroup = contestEntryGroup ?? throw new ArgumentNullException(nameof(contestEntryGroup));
        }

        public string ContestName
        {
            get
            {
                return _contestEntryGroup.ContestName;
            }
        }

        public bool HasCurrentLeg
        {
            get
            {
                // True exactly when CurrentLeg below is non-null, so callers can check this before
                // reading CurrentLeg.
                return _contestEntryGroup.CurrentLeg != null;
            }
        }

        public ContestLeg CurrentLeg
        {
            get
            {
                return _contestEntryGroup.CurrentLeg;
            }
        }

        /// <summary>
        /// Not derived from the wrapped group: only code in the same assembly can set it, and it
        /// stays false until then.
        /// </summary>
        public bool HasPicksNeededWarnings { get; internal set; }
    }

    public class PoolGroupContext
    {
        private readonly Contest _contest;

        public PoolGroupContext(Contest contest)
        {
            _contest = contest ?? throw new ArgumentNullException(nameof(contest));
        }

        public string ContestName
        {
            get
            {
                return _contest.Name;
            }
        }
    }
}
