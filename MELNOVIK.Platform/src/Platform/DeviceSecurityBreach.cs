/*
 * Describes a security-check result. Its BreachType comes first, and None is the enum's zero
 * default; two strings carry package and app names.
 */
using System;

namespace MELNOVIK.Platform
{
	public enum BreachType
	{
		None,
		Jailbroken,
		Rooted,
		DeveloperModeEnabled,
		DebuggerAttached,
		RemoteControlInstalled
	}

	public class DeviceSecurityBreach
	{
		public BreachType Type { get; set; }
		public string PackageName { get; set; }
		public string MalwareAppName { get; set; }
	}
}
