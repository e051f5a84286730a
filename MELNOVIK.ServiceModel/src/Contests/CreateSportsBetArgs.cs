using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Contests
{
    // ReSharper disable InconsistentNaming

    [DataContract]
    public class CreateSportsBetArgs
    {
        /// <summary>
        /// A sports bet needs a contest; EntryId zero starts a new entry rather than reusing one.
        /// </summary>
        [DataMember] public int ContestId { get; set; }

        /// <summary>
        /// Existing entry number purchased earlier via UnlockSportsContest. 
        /// Set to zero if this is a new entry.
        /// </summary>
        [DataMember] public int EntryId { get; set; }

        /// <summary>
        /// Picks are carried as a single string, so the service parses them.
        /// </summary>
        [DataMember] public string Selections { get; set; }

        /// <summary>
        /// Tiebreaker score is required for Pick 10 and optional for all other contest types.
        /// </summary>
        [DataMember] public int? TieBreakerScore { get; set; }

        /// <summary>
        /// Encrypted GeoComply result that the service checks before accepting the bet.
        /// </summary>
        [DataMember]
        public string GeoComplyEncryptedResponse { get; set; }
    }

    /// <summary>
    /// Returns the wager together with the GeoComply check outcome and the decoded location.
    /// </summary>
    [DataContract]
    public class CreateSportsBetResp
    {
        [DataMember]
        public Model.Contests.ContestWager Wager { get; set; }

        [DataMember]
        public ServiceModel.GeoComply.ValidationResp GeoComplyPositionValidationResp { get; set; }

        [DataMember]
        public ServiceModel.GeoComply.GCC_GeoLocationResponse GCC_GeoLocationResponse { get; set; }
    }

}
