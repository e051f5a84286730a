/*
 * Carries the outcome of a position request as a result code with an optional position, address or
 * exception; each constructor fills one combination and leaves the other fields null.
 */
using System;

using MELNOVIK.Model.Geolocation;
using MELNOVIK.ServiceModel.Geolocation;

namespace MELNOVIK.Geolocation {
	public class PositionRequiredResponse {

		public PositionRequiredResponse(PositionRequiredResult result) {
			this.Result = result;
			Position = null;
			Error = null;
			ValidationTypeDetails = null;
		}

		/// <summary>
		/// The address is exposed as ValidationTypeDetails, not under an address-named property.
		/// </summary>
		public PositionRequiredResponse(PositionRequiredResult result, Position position, LocationAddress address) {
			this.Result = result;
			this.Position = position;
			Error = null;
			ValidationTypeDetails = address ?? null;
		}

		/// <summary>
		/// An exception-based response always reports Result as Error, so callers can branch on
		/// Result before reading Error.
		/// </summary>
		public PositionRequiredResponse(Exception error) {
			Result = PositionRequiredResult.Error;
			Position = null;
			Error = error;
			ValidationTypeDetails = null;
		}

		public PositionRequiredResult Result { get; private set; }
		
		public Position Position { get; private set; }
		public LocationAddress ValidationTypeDetails { get; private set; }

		public Exception Error { get; private set; }
	}

}
