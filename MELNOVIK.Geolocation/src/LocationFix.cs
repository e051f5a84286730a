using System;
using MELNOVIK.Model.Geolocation;

namespace MELNOVIK.Geolocation {

    /// <summary>
    /// Location fix information.
    /// </summary>

    public class LocationFix {

        /// <summary>
        /// Source of the location fix.
        /// </summary>

        public LocationSource Source { get; set; }


        /// <summary>
        /// Date and time that the fix was acquired.
        /// </summary>

        public DateTime Acquired { get; set; }


        /// <summary>
        /// Latitude acquired.
        /// </summary>

        public double Latitude { get; set; }


        /// <summary>
        /// Longitude acquired.
        /// </summary>

        public double Longitude { get; set; }


        /// <summary>
        /// Accuracy in meters.
        /// </summary>

        public int Accuracy { get; set; }


        /// <summary>
        /// Speed in meters per second which would be used to indicate when the vehicle is moving.
        /// 
        /// Null if not supplied by the location provider.
        /// </summary>

        public double? Speed { get; set; }


        /// <summary>
        /// Calculate the age of the fix and return the result.
        /// </summary>

        public TimeSpan CalculateAge() {
            // Compares against local time, so Acquired must also be local time; a UTC value gives
            // an age off by the zone offset, and a future Acquired gives a negative age.
            return DateTime.Now.Subtract(Acquired);
        }


        /// <summary>
        /// Position validation if available, otherwise not defined (Unknown).
        /// </summary>
        
        public PositionValidation Validation { get; set; }

        
        /// <summary>
        /// Date and time that a validation to a geofence core feature is valid until, required if validation not unknown.
        /// </summary>
        
        public DateTime? ValidUntil { get; set; }


        /// <summary>
        /// Returns a string representation.
        /// </summary>

        public override string ToString() {
            // Placeholders run out of order: Age uses index 6 (CalculateAge) and index 1
            // (Acquired) is passed but never printed. Speed prints "<null>" when the provider gave
            // none, e.g. "Source=Gps, Age=00:00:05, Latitude=51.5, Longitude=-0.1, Accuracy=10,
            // Speed=<null>".
            return string.Format("Source={0}, Age={6}, Latitude={2}, Longitude={3}, Accuracy={4}, Speed={5}", this.Source, this.Acquired, this.Latitude, this.Longitude, this.Accuracy, this.Speed.HasValue ? this.Speed.ToString() : "<null>", this.CalculateAge());
        }

    }
}
