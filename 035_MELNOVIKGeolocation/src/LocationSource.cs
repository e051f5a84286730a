namespace MELNOVIK.Geolocation
{
    /// <summary>
    /// Network comes first and therefore is the default value.
    /// </summary>
    public enum LocationSource
    {
        Network,
        Gps,
    }
}
