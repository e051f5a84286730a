using System;

namespace MELNOVIK.Geolocation {

    /// <summary>
    /// Base for geolocation exceptions.
    /// </summary>

    public abstract class GeolocationException : Exception {

        /// <remarks>
        /// Not really intended to be called externally, since this is an abstract class... derived classes only.
        /// </remarks>

        public GeolocationException(string message) : base(message) {
        }

        /// <summary>
        /// Keeps the underlying exception as InnerException so the original cause and its stack
        /// trace stay visible when wrapped.
        /// </summary>
        public GeolocationException(string message, Exception inner) : base(message, inner) {
        }

    }
}
