/*
 * Wraps the GCError from DidGeolocationFailed. GeoComplyServiceIos reads only its Description and
 * tolerates a null error.
 */
using System;
using System.Runtime.CompilerServices;

namespace MELNOVIK.ValneRia.iOS
{
	public class GeolocationFailedEventArgs : EventArgs
	{
	    [MethodImpl(MethodImplOptions.NoInlining)]
		public GeolocationFailedEventArgs(GCError error)
		{
			Error = error;
		}

		public GCError Error { get; }
	}
}
