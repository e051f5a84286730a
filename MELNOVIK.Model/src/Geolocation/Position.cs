/*
 * Holds a reported device position and the result of checking it. Position carries latitude,
 * longitude, accuracy, an optional speed and the age of the reading. PositionValidation records
 * separate results for age, fence membership and accuracy, with the limits that were applied, plus
 * an overall IsValid flag.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Geolocation
{
    [DataContract]
    public class Position
    {
        [DataMember]
        public TimeSpan Age { get; set; }
        [DataMember]
        public Double Latitude { get; set; }
        [DataMember]
        public Double Longitude { get; set; }
        [DataMember]
        public Double Accuracy { get; set; }
        [DataMember]
        public Double? Speed { get; set; }
    }

    [DataContract]
    public class PositionValidation
    {
        /// <summary>
        /// Each value set here equals its type's default, so a new instance starts as a failed
        /// check. DataContractSerializer skips constructors, so a deserialized instance gets those
        /// same defaults for any member missing from the data.
        /// </summary>
        public PositionValidation()
        {
            IsValid = false;
            IsAgeValid = false;
            MaxAge = TimeSpan.Zero;
            IsInFence = false;
            PointToBoundary = null;
            IsAccuracyValid = false;
            ValidFor = null;
            ReqAccuracy = null;
        }
        [DataMember]
        public bool IsValid { get; set; }
        [DataMember]
        public bool IsAgeValid { get; set; }
        [DataMember]
        public TimeSpan MaxAge { get; set; }
        [DataMember]
        public string FenceName { get; set; }
        [DataMember]
        public bool IsInFence { get; set; }
        [DataMember]
        public Double? PointToBoundary { get; set; }
        [DataMember]
        public bool IsAccuracyValid { get; set; }
        [DataMember]
        public TimeSpan? ValidFor { get; set; }
        [DataMember]
        public Double? ReqAccuracy { get; set; }
        public override string ToString()
        {
            return string.Format("IsValid={0}, IsAgeValid={2}, IsAccuracyValid={3}, ValidFor={4}, PointToBoundary={5}, MaxAge={6}, ReqAccuracy={7}", 
                IsValid, IsInFence, IsAgeValid, IsAccuracyValid, ValidFor, PointToBoundary, MaxAge, ReqAccuracy);
        }
    }
}
