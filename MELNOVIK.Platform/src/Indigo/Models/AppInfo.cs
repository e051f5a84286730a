/*
 * A lazily created singleton whose three properties read Xamarin.Essentials app metadata on each
 * access and serialize as appVersion, appVersionInt and appName; AppEvent nests it under appInfo.
 */
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace MELNOVIK.Indigo.Models
{
	public class AppInfo
	{
		private static readonly object padlock = new object();
		private static AppInfo instance = null;

		AppInfo() { }

		public static AppInfo Instance
		{
			get
			{
				lock (padlock)
				{
					if (instance == null)
					{
						instance = new AppInfo();
					}
					return instance;
				}
			}
		}

		[JsonProperty("appVersion")]
		public string AppVersion
		{
			get { return Xamarin.Essentials.AppInfo.VersionString; }
		}

		[JsonProperty("appVersionInt")]
		public string AppVersionInt
		{
			// Comes from BuildString, so the value is sent as a JSON string.
			get { return Xamarin.Essentials.AppInfo.BuildString; }
		}

		[JsonProperty("appName")]
		public string AppName
		{
			get { return Xamarin.Essentials.AppInfo.Name; }
        }

	}
}
