/*
 * Describes one leg of a race bet. The chosen runners are stored as a bit mask in LegRunners, and
 * the class turns that mask into text such as "1,3-5,7".
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Racing
{
    [DataContract]
    public class RaceBetLeg
    {
        [DataMember]
        public byte Leg { get; set; }
        [DataMember]
        public Int32 LegRunners { get; set; }
        [DataMember]
        public string LegName { get; set; }
        [DataMember]
        public int RaceId { get; set; }
        [DataMember]
        public string TrackName { get; set; }
        /// <summary>
        /// Converts a single LegRunners int to a comma deliminated string
        /// </summary>
        /// <returns></returns>
        public static string LegRunnersToString(int LegRunners)
        {

            // Scans the bits from lowest to highest, with bit k standing for runner k. Adjacent
            // set bits form a run: one runner is written alone, two as "a,b", three or more as
            // "a-b". For example, 93 is binary 1011101, giving "1,3-5,7"; 3 gives "1,2"; 0 gives
            // an empty string.
            string s = string.Empty;
            int startBit = -1;
            int endBit = -1;

            int val = LegRunners;
            // Exactly 32 passes cover every bit of the int, with the sign bit as runner 32, so -1
            // gives "1-32".
            for (int bit = 1; bit <= 32; bit++)
            {
                if ((val & 1) == 1)
                {
                    if (startBit == -1)
                    {
                        startBit = bit;
                        endBit = bit;
                    }
                    else
                        endBit = bit;
                }
                else//this number is not set
                {
                    if (startBit != -1)
                    {

                        if (startBit == endBit)
                        {
                            if (s != string.Empty)
                                s += ",";
                            s += startBit.ToString();
                        }
                        else if (startBit == endBit - 1)
                        {
                            if (s != string.Empty)
                                s += ",";
                            s += startBit.ToString() + "," + endBit.ToString();
                        }
                        else
                        {
                            if (s != string.Empty)
                                s += ",";
                            s += startBit.ToString() + "-" + endBit.ToString();
                        }
                        startBit = -1;
                        endBit = -1;
                    }
                }
                val = val >> 1;
            }
            // A run is closed only when an unset bit follows it, so a run that reaches bit 32 is
            // still open here and is written out with the same formatting.
            if (startBit != -1)
            {

                if (startBit == endBit)
                {
                    if (s != string.Empty)
                        s += ",";
                    s += startBit.ToString();
                }
                else if (startBit == endBit - 1)
                {
                    if (s != string.Empty)
                        s += ",";
                    s += startBit.ToString() + "," + endBit.ToString();
                }
                else
                {
                    if (s != string.Empty)
                        s += ",";
                    s += startBit.ToString() + "-" + endBit.ToString();
                }
                startBit = -1;
                endBit = -1;
            }
            return s;
        }

        public string LegRunnersToString()
        {
            return LegRunnersToString(this.LegRunners);
        }
    }
}
