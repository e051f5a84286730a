/*
 * One game as shown on a card: its open flag, display text, date, allowed hookup flags and the
 * lines offered for it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class CardGame
    {
        [DataMember]
        public int GameId { get; set; }
        [DataMember]
        public bool IsGameOpen { get; set; }
        [DataMember]
        public string LeagueDesc { get; set; }
        [DataMember]
        public string GameHeading { get; set; }  //e.g. Tamp Bay @ Dallas
        [DataMember]
        public string GameDesc { get; set; }     //subtitle under game heading. e.g. NFL - Sep 29 03:05 PM
        [DataMember]
        public System.DateTime GameDate { get; set; }
        /// <summary>
        /// HookupFlags has no StringEnumConverter attribute, unlike the enum members elsewhere, so
        /// Json.NET writes it with its default handling.
        /// </summary>
        [DataMember]
        public AllowedGameHookupFlags HookupFlags { get; set; }
        [DataMember]
        public List<CardLine> Lines { get; set; }
    }
}
