/*
 * Display wrapper for one contest pool that passes through the pool's description and leg range
 * and takes the contest name from its PoolGroup.
 */
using System;
using MELNOVIK.ViewModels.Contests;
using MELNOVIK.Model.Contests;


namespace MELNOVIK.ViewModels.Contests
{
    public class Pool
    {
        private readonly ContestPool _contestPool;

        public Pool(ContestPool contestPool, PoolGroup containingGroup)
        {
            _contestPool = contestPool ?? throw new ArgumentNullException(nameof(contestPool));
            if (containingGroup == null)
            {
                throw new ArgumentNullException(nameof(containingGroup));
            }

            // The name is copied once here and the group reference itself is not kept.
            ContestName = containingGroup.ContestName;
        }

        public string ContestName { get; }
        public string PoolDesc => _contestPool.PoolDesc;
        public byte StartLeg => _contestPool.StartLeg;
        public byte EndLeg => _contestPool.EndLeg;

        internal int ContestPoolId => _contestPool.Id;
    }
}
