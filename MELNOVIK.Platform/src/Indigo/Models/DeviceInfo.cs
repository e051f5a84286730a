/*
 * A singleton that exposes Xamarin.Essentials device details as read-only strings: platform, OS
 * version, manufacturer and model. Each value is looked up on every access. AppEvent nests it
 * under deviceInfo, and creation uses the same locked lazy pattern as AppEvent.
 */
using Xamarin.Essentials;
using Newtonsoft.Json;

namespace MELNOVIK.Indigo.Models
{
	public class DeviceInfo
	{
		private static readonly object padlock = new object();
		private static DeviceInfo instance = null;

		DeviceInfo() { }

		public static DeviceInfo Instance
		{
			get
			{
				lock (padlock)
				{
					if (instance == null)
					{
						instance = new DeviceInfo();
					}
					return instance;
				}
			}
		}

		[JsonProperty("osName")]
		public string OsName
		{
			get { return Xamarin.Essentials.DeviceInfo.Platform.ToString(); }
		}

		[JsonProperty("osVersion")]
		public string OsVersion
		{
			get { return Xamarin.Essentials.DeviceInfo.VersionString.ToString(); }
		}

		[JsonProperty("manufacturer")]
		public string Manufacturer
		{
			get { return Xamarin.Essentials.DeviceInfo.Manufacturer.ToString(); }
		}

		[JsonProperty("deviceType")]
		public string DeviceType
		{
			// The deviceType key carries the device model string, not a phone or tablet idiom.
			get { return Xamarin.Essentials.DeviceInfo.Model.ToString(); }
		}

		[JsonProperty("deviceVersion")]
		public string DeviceVersion
		{
			// Returns the same VersionString as OsVersion; only the JSON key differs.
			get { return Xamarin.Essentials.DeviceInfo.VersionString.ToString(); }
		}

	}
}
