namespace MELNOVIK.Geolocation
{
    /// <summary>
    /// Network comes first and therefore is the default value.
    /// </summary>
    public enum LocationSource
    {
        Network,
        Gps,
        // Used by the Android classes (MELNOVIK.Geolocation): the network provider's fix, and beacons on the premises.
        NetworkBasedLocation,
        Beacons
    }
}
