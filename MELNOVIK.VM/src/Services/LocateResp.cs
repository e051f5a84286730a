/*
 * Holds three settable strings: a mobile service URL, a server public key and an app version.
 */
namespace MELNOVIK.Services
{
	public class LocateResp
	{
		public string MobileServiceUrl { get; set; }

		public string ServerPublicKey { get; set; }

		public string AppVersion { get; set; }
	}
}
