namespace MELNOVIK.Platform.Models
{
    /// <summary>
    /// The answer of a beacon lookup: the encrypted packet to hand to the service, or an error.
    /// </summary>
    public class RequestBeaconResp
    {
        public bool Success { get; set; }
        public string Data { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }
}
