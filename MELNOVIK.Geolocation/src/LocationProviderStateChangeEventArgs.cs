/*
 * Snapshot passed with StateChanged: state, boundary, and the best fix's remaining validity,
 * source and position text.
 */
using System;

namespace MELNOVIK.Geolocation {
	public class LocationProviderStateChangeEventArgs : EventArgs {
		public LocationProviderState State { get; set; }
		public BoundaryResult Boundary { get; set; }
		public TimeSpan? TTL { get; set; }
		public LocationSource? Source { get; set; }
		public string Position { get; set; }
	}
}
