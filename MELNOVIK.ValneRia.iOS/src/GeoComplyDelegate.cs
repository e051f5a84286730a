/*
 * Turns native client callbacks into .NET events. Location results, failures and log messages each
 * raise their own event, and GeoComplyServiceIos subscribes to all three once in its constructor.
 * Stop notifications are received but raise nothing.
 */
using System.Runtime.CompilerServices;
using Foundation;
using UIKit;
using MELNOVIK.ValneRia.iOS;
using System;
using MELNOVIK.ValneRia;

namespace MELNOVIK.ValneRia.iOS
{
	public class GeoComplyDelegate : GCClientDelegate
	{
	    public event EventHandler<GeolocationAvailableEventArgs> GeolocationAvailable;
		public event EventHandler<GeolocationFailedEventArgs> GeolocationFailed;
		public event EventHandler<UpdateLogEventArgs> OnUpdateLog;

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void DidGeolocationAvailable (string data)
		{
			// The null-conditional invoke skips raising the event while no handler is attached.
			GeolocationAvailable?.Invoke(this, new GeolocationAvailableEventArgs(data));
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void DidGeolocationFailed (GCError error)
		{
			GeolocationFailed?.Invoke(this, new GeolocationFailedEventArgs(error));
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void DidStopUpdating (NSDictionary info)
		{
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void UpdateLog (string message)
		{
			OnUpdateLog?.Invoke(this, new UpdateLogEventArgs(message));
		}
	}
}
