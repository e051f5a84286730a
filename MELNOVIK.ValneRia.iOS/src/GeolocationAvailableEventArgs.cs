/*
 * Carries the location data string from DidGeolocationAvailable to the subscribers of
 * GeolocationAvailable.
 */
using System;
using System.Runtime.CompilerServices;

namespace MELNOVIK.ValneRia.iOS
{
	public class GeolocationAvailableEventArgs : EventArgs
	{
		readonly string data;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GeolocationAvailableEventArgs(string data)
		{
			this.data = data;
			Data = data;
		}

		/// <summary>
		/// Get-only; it is set once in the constructor.
		/// </summary>
		public string Data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get; 
		}
	}
}
