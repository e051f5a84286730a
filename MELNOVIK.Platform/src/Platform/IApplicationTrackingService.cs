namespace MELNOVIK.Platform
{
    /// <summary>
    /// Sends the current app event (AppEvent.Instance) to the analytics end point.
    /// </summary>
    public interface IApplicationTrackingService
    {
        string IndigoEndPoint { get; set; }

        void registerAppEvent();
    }
}
