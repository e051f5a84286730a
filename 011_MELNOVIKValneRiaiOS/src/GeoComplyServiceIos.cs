using System;
using System.Runtime.CompilerServices;
using MELNOVIK.ValneRia.iOS;

namespace MELNOVIK.ValneRia.iOS
{
	/// <summary>
	/// The iOS implementation of the shared compliance service. It subscribes to the delegate's
	/// events and uses GeoComplyClient for cancel, stop and public-IP calls.
	/// </summary>
	public class GeoComplyServiceIos : GeoComplyServiceBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void PlatformInit()
		{
		}

		#region Event handlers

		#region Geoclient event handlers 

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGeolocationAvailable(object sender, GeolocationAvailableEventArgs args)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGeolocationFailed(object sender, GeolocationFailedEventArgs args)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUpdateLog(object sender, UpdateLogEventArgs args)
		{
		}

		/// <summary>
		/// Success handler for StartMyIpServiceWithSuccess. It receives the public IP as a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void onMyIpSuccess(string ip)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void onMyIpFailure(GCMyIpError error)
		{
		}

		#endregion Geoclient event handlers

		#endregion Event handlers

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void PlatformUninit()
		{
		}

		/// <summary>
		/// The parameter is the shared MELNOVIK.ValneRia.GCCancelReason, not the iOS binding
		/// enum of the same name. It must be mapped by value before CancelCurrentGeolocationReason
		/// is called. Its completion is received by OnCancelCurrentLocationRequestCompletion.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CancelLocationRequest(MELNOVIK.ValneRia.GCCancelReason gcCancelReason, string cancelDescription)
		{
		}

		// - Callbacks

		#region CancelCurrentGeolocationRequest callbacks

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCancelCurrentLocationRequestCompletion(Boolean success, Foundation.NSString description)
		{
		}

		#endregion
	}
}
