/*
 * Carries contest pool standings: PoolResultsEntry holds one entry's place, tie data and result
 * tallies, and PoolResultsPlace groups entries under one place. Place reuses sentinel codes near
 * int.MaxValue for the non-winning outcomes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Contests
{
    [DataContract]
    public class PoolResultsEntry
    {
        // 12/10/2014 is it a winner? 
        // Place==1 is a winner
        // Place==2^31-256 is not a winner
        // Place==2^31-32  is out cut off
        // Place==2^31-16  is dq: num of picks
        // Place==2^31-2   is dq: date of entry
        // Place==2^31-1   is dq: space of entry

        public const int PLACE_WINNER = 1;
        /// <summary>
        /// Worked value: int.MaxValue - 0xFF is 2147483647 - 255 = 2147483392. All five sentinels
        /// lie between this and int.MaxValue, above any ordinary place, so an ascending sort on
        /// Place puts them after real places, in the order they are declared.
        /// </summary>
        public const int PLACE_NOTAWINNER = int.MaxValue - 0xFF;
        public const int PLACE_CUT = int.MaxValue - 0x1F;
        public const int PLACE_DQ_NUMPICKS = int.MaxValue - 0x0F;
        public const int PLACE_DQ_ENTRYDATE = int.MaxValue - 0x01;
        /// <summary>
        /// PLACE_DQ_LOCATION equals int.MaxValue, so adding to a Place that holds it overflows in
        /// unchecked code.
        /// </summary>
        public const int PLACE_DQ_LOCATION = int.MaxValue;

        [DataMember]
        public int EntryId { get; set; }
        [DataMember]
        public string EntryDesc { get; set; }
        [DataMember]
        public int IdPlayer { get; set; }
        [DataMember]
        public int Place { get; set; }
        [DataMember]
        public bool TieFlag { get; set; }
        [DataMember]
        public int? TieBreakerScore { get; set; }
        [DataMember]
        public int SelCount { get; set; }
        [DataMember]
        public int WinCount { get; set; }
        [DataMember]
        public int LossCount { get; set; }
        [DataMember]
        public int TieCount { get; set; }
        [DataMember]
        public int CancelCount { get; set; }
        [DataMember]
        public int MandCount { get; set; }
        [DataMember]
        public decimal Points { get; set; }
    }

    [DataContract]
    public class PoolResultsPlace
    {
        [DataMember]
        public int Place { get; set; }
        [DataMember]
        public IList<PoolResultsEntry> Entries { get; set; }
        [DataMember]
        public int MoreCount { get; set; }

        /// <summary>
        /// EntriesByEntryId has no DataMember attribute, so neither serializer writes it, and
        /// deserialization leaves it null.
        /// </summary>
        public IDictionary<int, PoolResultsEntry> EntriesByEntryId { get; set; }
    }
}
