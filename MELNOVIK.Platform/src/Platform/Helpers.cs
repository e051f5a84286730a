/*
 * Static helpers that check whether location services are on and whether location permission is
 * granted, using an IPlatform taken from the SimpleIoc container. One variant stops at the first
 * failed check and shows an alert whose text comes from application resources. The other returns
 * the combined result without any UI.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace MELNOVIK.Platform
{
	public static class Helpers
	{
		/// <summary>
		/// Resolved once, when the class is first used, so IPlatform must already be registered in
		/// SimpleIoc by then.
		/// </summary>
		static IPlatform _platform = SimpleIoc.Default.GetInstance<IPlatform>();

		public static async Task<bool> CheckLocationServicePermissionsAndShowAlert()
		{
			// Check that the GPS is enabled and the app has received permission required for
			// using Location services
			if (!_platform.IsLocationServiceEnabled())
			{
				// Permission is queried only after the service check passes, so at most one alert
				// appears per call.
				await Application.Current.MainPage.DisplayAlert(Application.Current.Resources["GeoLocation.NoProviderAvailable"] as string, Application.Current.Resources["GeoLocation.NoProviderAvailableDescription"] as string, "OK");
				return false;
			}

			if (!await _platform.CheckLocationPermission())
			{
				await Application.Current.MainPage.DisplayAlert(Application.Current.Resources["GeoLocation.NoPermission"] as string, Application.Current.Resources["GeoLocation.NoPermissionDescription"] as string, "OK");
				return false;
			}

			return true;
		}

		public static async Task<bool> CheckLocationServicePermissions()
		{
			// Runs the same two checks without alerts. The permission check is skipped when the
			// service is off, and the result is true only when both pass.
			bool enabled = _platform.IsLocationServiceEnabled();

			if (enabled)
			{
				enabled = await _platform.CheckLocationPermission();
			}

			return enabled;
		}
	}
}
