/*
 * Describes one live game: its id, progress status, title and description, home and away names
 * with short forms, start time, and its league given both as LeagueID and as a League object.
 */
using System;
using System.Runtime.Serialization;
using EVROLIN.Model;

namespace MELNOVIK.Model.Live
{
    [DataContract]
    public class Game
    {
        [DataMember]
        public int GameID { get; set; }
        [DataMember]
        public GameProgressStatus GameStatus { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string GameDesc { get; set; }
        [DataMember]
        public string HomeTeam { get; set; }
        [DataMember]
        public string HomeShort { get; set; }
        [DataMember]
        public string AwayTeam { get; set; }
        [DataMember]
        public string AwayShort { get; set; }
        [DataMember]
        public DateTime Start { get; set; }
        /// <summary>
        /// LeagueID and League are set separately; this class does not keep them in step.
        /// </summary>
        [DataMember]
        public int LeagueID { get; set; }
        [DataMember]
        public League League { get; set; }
    }
}
