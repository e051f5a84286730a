/*
 * Tells the Android runtime how to turn Java class names from three packages into managed types.
 * RegisterPackages hands over one lookup function per package. On its first call, each function
 * fills that package's mapping table, and every call resolves the Java name through the shared
 * Lookup helper.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Android.Runtime;

namespace Java.Interop {
	class __TypeRegistrations {

		/// <summary>
		/// Each entry pairs a Java class name and a managed type name, joined by a colon. The field
		/// stays null until the client lookup first runs.
		/// </summary>
		static string[] package_com_geocomply_client_mappings;

		static string[] package_com_geocomply_internal_mappings;

		static string[] package_com_geocomply_security_mappings;

		public static void RegisterPackages ()
		{
			// Package names and lookup functions are matched by position, so the two arrays must
			// keep the same order and length.
			TypeManager.RegisterPackages (
				new[]{ "com/geocomply/client",  "com/geocomply/internal",  "com/geocomply/security" },
				new Converter <string, Type> [] { lookup_com_geocomply_client_package, lookup_com_geocomply_internal_package, lookup_com_geocomply_security_package });
		}

		[UnconditionalSuppressMessage ("Trimming", "IL2057")]
		static Type Lookup (string[] mappings, string javaType)
		{
			// Returns null when the Java name has no entry and also when Type.GetType cannot
			// resolve the name it found, so callers cannot tell those two cases apart.
			var assemblyQualifiedName = TypeManager.LookupTypeMapping (mappings, javaType);
			return assemblyQualifiedName == null ? null : global::System.Type.GetType (assemblyQualifiedName);
		}

		static Type lookup_com_geocomply_client_package (string klass)
		{
			// There is no lock here. Concurrent first calls may each build an array and the last
			// assignment wins, but every array built has the same contents.
			if (package_com_geocomply_client_mappings == null)
				package_com_geocomply_client_mappings = new[] {"com/geocomply/client/GeoComplyClientLogListener$LogLevel:Com.Geocomply.Client.IGeoComplyClientLogListener/LogLevel"};
			return Lookup (package_com_geocomply_client_mappings, klass);
		}

		static Type lookup_com_geocomply_internal_package (string klass)
		{
			if (package_com_geocomply_internal_mappings == null)
				package_com_geocomply_internal_mappings = new[] {"com/geocomply/internal/invalidateUserSession$CancelReason:Com.Geocomply.Internal.InvalidateUserSession/ACancelReason", "com/geocomply/internal/stopMyIpService$BuildConfig:Com.Geocomply.Internal.IStopMyIpService/BuildConfig"};
			return Lookup (package_com_geocomply_internal_mappings, klass);
		}

		static Type lookup_com_geocomply_security_package (string klass)
		{
			if (package_com_geocomply_security_mappings == null)
				package_com_geocomply_security_mappings = new[] {"com/geocomply/security/values$values:Com.Geocomply.Security.IValues/Values", "com/geocomply/security/values$values$values:Com.Geocomply.Security.IValues/Values/avalues"};
			return Lookup (package_com_geocomply_security_mappings, klass);
		}
	}
}
