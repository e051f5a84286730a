namespace MELNOVIK.Geolocation {
	//
	//  Denotes the current state of a friendly boundary event location
	//
	public enum BoundaryResult {
		/// <summary>
		/// Unknown is the default value (0). UserLocationPrefs maps it to NotSpecified.
		/// </summary>
		Unknown,
		Outside,
		Near,
		InsideNear,
		Inside
	}

}
