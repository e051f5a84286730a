using System;

namespace MELNOVIK.Model.Geolocation
{
    //Provides the information utilized to properly set the context of the Geolocation Type.
    public enum GeolocationType
    {
        /// <summary>
        /// Lower-case none is zero; later members count up from it, giving 1 to 3.
        /// </summary>
        none = 0,
        Interim,
        GeoComplyBeacon,
        ValneRia
    };

    /// <summary>
    /// None is zero, so an unset check type reads as None.
    /// </summary>
    public enum ValneRiaCheckTypeInfo {
        None,
        GPS,
        WIFI,
        GSM,
        IP
    }

}
