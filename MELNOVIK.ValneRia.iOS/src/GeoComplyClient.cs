/*
 * Binds the native GeoComplyClient class, mapping each method to an Objective-C selector through
 * its Export attribute. GeoComplyServiceIos drives it in a fixed order. On init it sets the
 * delegate. For each request it sets the user id, geolocation reason and session id, and starts
 * the IP service only the first time. On uninit it stops the IP service before it clears the
 * delegate.
 */
using System;
using System.Runtime.CompilerServices;
using Foundation;
using ObjCRuntime;

namespace MELNOVIK.ValneRia.iOS
{
	[Register ("GeoComplyClient", true)]
	public partial class GeoComplyClient : NSObject
	{
		/// <summary>
		/// GeoComplyServiceIos calls this from its IP-success handler before the base class is told
		/// about the new IP.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("ackMyIpSuccess")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void AckMyIpSuccess ()
		{
		}

		/// <summary>
		/// The completion receives a success flag and a description. GeoComplyServiceIos calls this
		/// only while its own location request is pending.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("cancelCurrentGeolocationReason:details:completion:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void CancelCurrentGeolocationReason (GCCancelReason reason, string details, Action<bool, NSString> completion)
		{
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("handleMemoryWarning")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void HandleMemoryWarning ()
		{
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("invalidateUserSession")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void InvalidateUserSession ()
		{
		}

        /// <summary>
        /// Takes the GCClientDelegate class rather than the IGCClientDelegate interface.
        /// GeoComplyServiceIos passes null on uninit to detach its delegate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[Export ("setDelegate:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void SetDelegate (GCClientDelegate @delegate)
		{
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("setGeolocationReason:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void SetGeolocationReason (string geolocationReason)
		{
		}

		/// <summary>
		/// Write-only, because only setUserId: is bound, so the id can be set through this property
		/// but never read back.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string UserId
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setUserId:")]
			set
			{
			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("setUserPhoneNumber:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void SetUserPhoneNumber (string userPhoneNumber)
		{
		}

		/// <summary>
		/// GeoComplyServiceIos passes the player session id as its ToString text.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("setUserSessionID:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void SetUserSessionID (string userSessionID)
		{
		}

		/// <summary>
		/// GeoComplyServiceIos calls this at most once between init and uninit, guarded by its
		/// running flag.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("startMyIpServiceWithSuccess:failure:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void StartMyIpServiceWithSuccess (MyIpServiceSuccessHandler onMyIpSuccess, MyIpServiceFailureHandler onMyIpFailure)
		{
		}

		/// <summary>
		/// Called on uninit, before the delegate is cleared, and only while the running flag is
		/// set.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("stopMyIpService")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void StopMyIpService ()
		{
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("stopUpdating")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void StopUpdating ()
		{
		}
	}
}
