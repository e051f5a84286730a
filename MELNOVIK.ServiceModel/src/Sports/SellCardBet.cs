/*
 * SellCardBetArgs places a card bet by sending the card id and CardSelectionArgs, plus a
 * RiskAmount and location inputs. SellCardBetResp returns only position and GeoComply results,
 * with no bet details or balance.
 */
using MELNOVIK.Model.Geolocation;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Geolocation;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class SellCardBetArgs
    {
        [DataMember]
        public int CardId { get; set; }

        /// <summary>
        /// This is a non-nullable decimal, so an omitted value arrives as 0.
        /// </summary>
        [DataMember]
        public decimal RiskAmount { get; set; }

        [DataMember]
        public CardSelectionArgs[] Selections { get; set; }

        [DataMember]
        public Position Position { get; set; }

        [DataMember]
        public string GeoComplyEncryptedResponse { get; set; }
    }

    [DataContract]
    public class SellCardBetResp
    {
        [DataMember]
        public ValidatePositionResp PositionValidation { get; set; }
        [DataMember]
        public GeoComply.ValidationResp GeoComplyPositionValidationResp { get; set; }
        [DataMember]
        public GeoComply.GCC_GeoLocationResponse GCC_GeoLocationResponse { get; set; }
    }
}
