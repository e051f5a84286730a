/*
 * A wager selection: WagerDetail plus its errors, point-buy options, listed-pitcher options and a
 * computed IsTeasable flag.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace MELNOVIK.Model.Sports 
{
    [DataContract]
    public class Selection  : WagerDetail
    {
        public Selection() { }

        [DataMember]
        public List<ApiFault2> Errors { get; set; }      
        [DataMember]
        public List<PointBuyOption> PointBuyOptions { get; set; }
        [DataMember]
        public List<ListedPitcher> ListedPitchOptions { get; set; }

        /// <summary>
        /// Not a DataMember, so serializers that honour the data contract leave it out, and it is
        /// recomputed on every read.
        /// </summary>
        public bool IsTeasable
        {
            get
            {
                // True only when Period is Game, PropTypeId is 0, Sport is CBB, CFB, NBA or None,
                // and Play is HSpread, None, Over or Under. For example, an NBA Over on
                // Period.Game with PropTypeId 0 is teasable, while the same bet with PropTypeId 3
                // is not.
                if (Period != MELNOVIK.Model.Sports.Period.Game ||
                    PropTypeId != 0)
                    return false;

                if (Sport == Sport.CBB ||
                    Sport == Sport.CFB ||
                    Sport == Sport.NBA ||
                    Sport == Sport.None)
                {
                    if (Play == GamePlay.HSpread ||
                        Play == GamePlay.None ||
                        Play == GamePlay.Over ||
                        Play == GamePlay.Under)
                        return true;
                }

                return false;
            }
        }
    }
}
