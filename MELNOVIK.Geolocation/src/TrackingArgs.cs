/*
 * Minimum time and optional minimum distance for tracking updates, set only by the constructor,
 * with value equality and a readable string form.
 */
using System;

namespace MELNOVIK.Geolocation
{
    public class TrackingArgs
    {
        public TrackingArgs(TimeSpan minTime, float? minDistance)
        {
            MinTime = minTime;
            MinDistance = minDistance;
        }

        public TimeSpan MinTime { get; private set; }
        public float? MinDistance { get; private set; }

        public override string ToString()
        {
            // A null MinDistance prints as empty text after the equals sign.
            return string.Format("MinTime={0}, MinDistance={1}", MinTime, MinDistance);
        }

        public override bool Equals(object obj)
        {
            // An exact runtime type match is required, so a subclass instance never equals a plain
            // TrackingArgs.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            TrackingArgs t = (TrackingArgs)obj;
            // Two null distances compare equal, while a null distance never equals a set one.
            return (MinTime == t.MinTime && MinDistance == t.MinDistance);
        }
    }
}
