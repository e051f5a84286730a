/*
 * Finds the mobile service endpoint by fetching a JSON locator document from a primary URL and
 * then, if that fails, from a fixed secondary URL. It returns the document's service URL, server
 * public key and app version. One HttpClient, built over a timeout handler wrapping a
 * certificate-checking handler, serves both attempts.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MELNOVIK.AppServices;
using Environment = MELNOVIK.ViewModels.Environment;

namespace MELNOVIK.Services
{
	public class MobileServiceLocator2Client : IMobileServiceLocatorClient
	{
		// Azure locator URL (primary)
		private const string AzureLocateUriFormat = "https://msl1.locator.example/{0}/{1}.json";

		// Switch server backup URL (secondary fallback)
		private const string SwitchLocateUriFormat = "https://mobilelocator.locator.example/msl/{0}/{1}.json";

		private readonly Environment _environment;
		private static string Tag = "MobileServiceLocator2Client";

		public MobileServiceLocator2Client(Environment environment)
		{
			_environment = environment;
		}

		public async Task<LocateResp> Locate()
		{
			IPlatform platform = SimpleIoc.Default.GetInstance<IPlatform>();
			ILogger logger = SimpleIoc.Default.GetInstance<ILogger>();

			// The request time limit lives in TimeoutHandler (20 s here); HttpClient's own timeout
			// is set infinite so it never cuts in first. Bodies over 65535 bytes fail when
			// buffered.
			var timeoutHandler = new TimeoutHandler()
			{
				InnerHandler = new CertificateCheckedHandler(),
				DefaultTimeout = TimeSpan.FromSeconds(20)
			};

			HttpClient httpClient = new HttpClient(timeoutHandler)
			{
				Timeout = Timeout.InfiniteTimeSpan,
				MaxResponseContentBufferSize = 65535 // 64K
			};

			JObject jObj = null;

			// Primary attempt
			try
			{
				string localeUrl = "";
				// An injected environment's LocatorUrl replaces the default URL, which otherwise
				// takes AppId and AppVersion as its two placeholders.
				if (_environment != null)
				{
					localeUrl = _environment.LocatorUrl;
				}
				else
				{
					localeUrl = String.Format(AzureLocateUriFormat, platform.AppId, platform.AppVersion);
				}

				logger.Debug(Tag, "Primary LocateUri=" + localeUrl);
				var response = await httpClient.GetAsync(localeUrl);

				response.EnsureSuccessStatusCode();

				var locateRespRaw = await response.Content.ReadAsStringAsync();
				logger.Debug(Tag, "LocateResp=" + locateRespRaw);
				jObj = (JObject)JsonConvert.DeserializeObject(locateRespRaw);
			}
			catch (Exception e)
			{
				// Any primary failure is logged and swallowed so the fallback runs. This includes
				// a non-success status, invalid JSON or a non-object body that fails the JObject
				// cast.
				logger.Error(Tag, e);
				jObj = null;
			}

			// Secondary attempt: Switch server fallback
			if (jObj == null)
			{
				// A body of JSON null also leaves jObj null and reaches this fallback.
				try
				{
					string locateUri = String.Format(SwitchLocateUriFormat, platform.AppId, platform.AppVersion);
					logger.Debug(Tag, "Secondary LocateUri=" + locateUri);
					var response = await httpClient.GetAsync(locateUri);

					response.EnsureSuccessStatusCode();

					var locateRespRaw = await response.Content.ReadAsStringAsync();
					logger.Debug(Tag, "LocateResp=" + locateRespRaw);
					jObj = (JObject)JsonConvert.DeserializeObject(locateRespRaw);
				}
				catch (Exception e)
				{
					logger.Error(Tag, e);
					// A secondary failure is logged and rethrown, so the caller sees only this
					// last error.
					throw;
				}
			}

			// This runs outside both try blocks, so a key missing from the document gives a null
			// token and ToString throws here rather than falling back.
			return new LocateResp()
			{
				MobileServiceUrl = jObj["MobileServiceUrl"].ToString(),
				ServerPublicKey = jObj["ServerPublicKey"].ToString(),
				AppVersion = jObj["AppVersion"].ToString()
			};
		}
	}
}
