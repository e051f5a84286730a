/*
 * Carries the outcome of a position-on-file request: a validity flag, a result code, and an
 * optional error, position, address and beacon data, all fixed once by the constructor and
 * read-only afterwards.
 */
using System;


using MELNOVIK.Model.Geolocation;
using MELNOVIK.ServiceModel.Geolocation;

namespace MELNOVIK.Geoloc {


    public class PositionOnFileRequiredResponse {

        /// <summary>
        /// The validity flag and the result code are passed separately and never checked against
        /// each other, so callers must keep them consistent.
        /// </summary>
        public PositionOnFileRequiredResponse(bool isValidPositionOnFile, PositionOnFileRequiredResult result, Exception error = null, Position position = null, LocationAddress address = null, string beaconPackageData = "") {
            IsValidPositionOnFile = isValidPositionOnFile;
            Result = result;
            Error = error;
            PositionInfo = position;
            AddressInfo = address;
            BeaconPackageData = beaconPackageData;
        }

        public bool IsValidPositionOnFile { get; }

        public PositionOnFileRequiredResult Result { get; }

        public Exception Error { get; }

        public Position PositionInfo { get; }
        public LocationAddress AddressInfo { get; }
        public string BeaconPackageData { get; }
    }
}
