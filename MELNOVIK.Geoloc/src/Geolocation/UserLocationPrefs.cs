/*
 * Holds one location preference per boundary condition, read through an indexer keyed by
 * BoundaryResult and stored in a string-keyed property dictionary. Serialize writes each option by
 * name under a fixed key and Deserialize reads the same keys back, so the two round-trip. All four
 * preferences start as NotSpecified, both on construction and at the start of Deserialize.
 */
using System;
using System.Collections.Generic;

namespace MELNOVIK.Geolocation {

	public class UserLocationPrefs {

		public UserLocationPrefs() {

			Outside = LocationPrefOption.NotSpecified;
			Near = LocationPrefOption.NotSpecified;
			InsideNear = LocationPrefOption.NotSpecified;
			Inside = LocationPrefOption.NotSpecified;

		}

		//
		//  Location preference select values
		//
		public LocationPrefOption Outside { get; set; }
		public LocationPrefOption Near { get; set; }
		public LocationPrefOption InsideNear { get; set; }
		public LocationPrefOption Inside { get; set; }


		/// <summary>
		/// Only these four boundary results have a stored preference; any other value, such as
		/// Unknown, None or InsideFar, yields NotSpecified.
		/// </summary>
		public LocationPrefOption this[BoundaryResult boundaryResult] {
			get {
				switch(boundaryResult) {
					case BoundaryResult.Outside: return Outside;
					case BoundaryResult.Near: return Near;
					case BoundaryResult.InsideNear: return InsideNear;
					case BoundaryResult.Inside: return Inside;
				}
				return LocationPrefOption.NotSpecified;
			}
		}

		public void Deserialize(IDictionary<string, object> properties) {
			// Initialize to defaults
			Outside = LocationPrefOption.NotSpecified;
			Near = LocationPrefOption.NotSpecified;
			InsideNear = LocationPrefOption.NotSpecified;
			Inside = LocationPrefOption.NotSpecified;

			// Each key is parsed in its own try so that one bad entry cannot block the rest: with
			// Near = "Track" and Inside = "Bogus", Near becomes Track while Inside stays
			// NotSpecified. A null dictionary also throws inside these blocks, which leaves all
			// four preferences at NotSpecified.
			try {
				if (properties.ContainsKey("UserLocationPrefs.Outside")) {
					this.Outside = (LocationPrefOption)Enum.Parse(typeof(LocationPrefOption), (string)properties["UserLocationPrefs.Outside"]);
				}
			} catch { }
			try {
				if (properties.ContainsKey("UserLocationPrefs.Near")) {
					this.Near = (LocationPrefOption)Enum.Parse(typeof(LocationPrefOption), (string)properties["UserLocationPrefs.Near"]);
				}
			} catch { }
			try {
				if (properties.ContainsKey("UserLocationPrefs.InsideNear")) {
					this.InsideNear = (LocationPrefOption)Enum.Parse(typeof(LocationPrefOption), (string)properties["UserLocationPrefs.InsideNear"]);
				}
			} catch { }
			try {
				if (properties.ContainsKey("UserLocationPrefs.Inside")) {
					this.Inside = (LocationPrefOption)Enum.Parse(typeof(LocationPrefOption), (string)properties["UserLocationPrefs.Inside"]);
				}
			} catch { }
		}

		/// <summary>
		/// Writes enum names, which Deserialize parses back, and overwrites any existing entries
		/// under these keys.
		/// </summary>
		public void Serialize(IDictionary<string, object> properties) {
			properties["UserLocationPrefs.Outside"] = Outside.ToString();
			properties["UserLocationPrefs.Near"] = Near.ToString();
			properties["UserLocationPrefs.InsideNear"] = InsideNear.ToString();
			properties["UserLocationPrefs.Inside"] = Inside.ToString();
		}
	}

}
