/*
 * Declares an internal attribute that marks assemblies, types and members with a supported OS
 * platform name. Because of Conditional("NEVER"), its uses are kept in compiled metadata only
 * where a NEVER symbol is defined.
 */
using System;
using System.Runtime.CompilerServices;

namespace System.Runtime.Versioning {

	[global::System.Diagnostics.Conditional ("NEVER")]
	[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Module | AttributeTargets.Property | AttributeTargets.Struct, AllowMultiple = true, Inherited=false)]
	internal sealed class SupportedOSPlatformAttribute : global::System.Attribute {
		/// <summary>
		/// The platform name is accepted but not stored, so nothing can read it back.
		/// </summary>
		public SupportedOSPlatformAttribute (string platformName) {}
	}
}
