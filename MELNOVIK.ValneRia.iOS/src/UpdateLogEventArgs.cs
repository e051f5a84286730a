/*
 * Carries one native log message from UpdateLog to the OnUpdateLog subscribers, and
 * GeoComplyServiceIos writes it out at debug level.
 */
using System;
using System.Runtime.CompilerServices;

namespace MELNOVIK.ValneRia.iOS
{
	public class UpdateLogEventArgs : EventArgs
	{
		readonly string message;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpdateLogEventArgs(string message)
		{
			this.message = message;
			Message = message;
		}

		public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
