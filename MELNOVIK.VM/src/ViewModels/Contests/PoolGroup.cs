/*
 * Collection group of Pool items for one contest, keeping the contest's name as captured at
 * construction.
 */
using System;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.Model.Contests;

namespace MELNOVIK.ViewModels.Contests
{
    public class PoolGroup : CollectionViewGroup<Pool>
    {
        public PoolGroup(Contest contest)
        {
            if (contest == null)
            {
                throw new ArgumentNullException(nameof(contest));
            }

            ContestName = contest.Name;
        }

        public string ContestName { get; }
    }
}
