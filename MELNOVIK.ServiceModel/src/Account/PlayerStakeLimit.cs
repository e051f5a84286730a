/*
 * Records one player's stake limit together with nullable created and updated dates.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class PlayerStakeLimit
    {
        [DataMember]
        public int IdPlayer { get; set; }

        /// <summary>
        /// Held as an int here, while PlayerRGLimits holds StakeLimit as a decimal, so fractional
        /// amounts do not fit this field.
        /// </summary>
        [DataMember]
        public int StakeLimit { get; set; }

        [DataMember]
        public DateTime? CreatedDate { get; set; }

        [DataMember]
        public DateTime? UpdatedDate { get; set; }
    }
}
