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
		Inside,
		//
		//  Results of the Android location stack's boundary check (MELNOVIK.Geolocation LocationServiceBase).
		//
		// No boundary check was made.
		None,
		// The check could not tell (no valid position).
		Undetermined,
		OutsideBoundary,
		// Outside the inner boundary but within the outer one.
		NearOuterBoundary,
		WithinOuterBoundary,
		WithinInnerBoundary,
		// Inside, far from the boundary.
		InsideFar
	}

}
