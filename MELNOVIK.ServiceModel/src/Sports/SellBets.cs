/*
 * Sells several unsold wagers in one call. SellBetsArgs takes WagerUnsold items, the type
 * CreateBetResp returns, together with position, address and GeoComply inputs. SellBetsResp
 * returns one AggregateOperationResp per sale, alongside the balance and location results.
 */
using MELNOVIK.Model.Geolocation;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Geolocation;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class SellBetsArgs
    {
        [DataMember]
        public WagerUnsold[] Wagers { get; set; }

        [DataMember]
        public Position Position { get; set; }

        [DataMember]
        public LocationAddress LocationAddress { get; set; }

        [DataMember]
        public string GeoComplyEncryptedResponse { get; set; }
    }

    [DataContract]
    public class SellBetsResp
    {
        /// <summary>
        /// Each entry holds a SellBetResp or an Error; calling ThrowException surfaces that entry's
        /// failure.
        /// </summary>
        [DataMember]
        public AggregateOperationResp<SellBetResp>[] SellResults { get; set; }

        [DataMember]
        public Account.GetBalanceResp Balance { get; set; }

        [DataMember]
        public ValidatePositionResp PositionValidation { get; set; }
        
        [DataMember]
        public ServiceModel.GeoComply.ValidationResp GeoComplyPositionValidationResp { get; set; }
        
        [DataMember]
        public GeoComply.GCC_GeoLocationResponse GCC_GeoLocationResponse { get; set; }
    }
}
