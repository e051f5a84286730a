/*
 * An IApplicationTrackingService that does nothing: IndigoEndPoint only stores a value, and
 * registerAppEvent returns immediately.
 */
using MELNOVIK.Platform;

namespace MELNOVIK.Platform
{
	public class NoopApplicationTrackingService : IApplicationTrackingService
	{
		public string IndigoEndPoint
		{
			get;
			set;
		}

		public void registerAppEvent()
		{
		}
	}
}
