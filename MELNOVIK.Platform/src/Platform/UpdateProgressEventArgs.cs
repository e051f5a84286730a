/*
 * Event arguments carrying a read-only progress value fixed at construction.
 */
using System;

namespace MELNOVIK.Platform
{
	public class UpdateProgressEventArgs : EventArgs
	{
		public UpdateProgressEventArgs(double progress)
		{
			Progress = progress;
		}
		public double Progress { get; }
	}
}
