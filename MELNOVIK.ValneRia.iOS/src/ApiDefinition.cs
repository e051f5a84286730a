/*
 * Declares the C# side of the native geolocation client's delegate protocol, its cancel-reason
 * enum and its IP-error type. The ProtocolMember attributes list the protocol's selectors, but
 * only the required didGeolocationAvailable: becomes an interface member; optional ones are
 * reached another way. GCCancelReason is an NSInteger enum, so its values cross to native code as
 * long. GeoComplyServiceIos maps the shared cancel reasons onto it by value: for example
 * RequestTakesTooLong becomes LongRequest (4), and any reason without its own case becomes Other
 * (5).
 */
using System;
using Foundation;
using ObjCRuntime;
using UIKit;
using System.Runtime.CompilerServices;

namespace MELNOVIK.ValneRia.iOS {
	// @protocol GCClientDelegate <NSObject>
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "DidGeolocationAvailable", Selector = "didGeolocationAvailable:", ParameterType = new Type [] { typeof (string) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "UpdateLog", Selector = "updateLog:", ParameterType = new Type [] { typeof (string) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "DidLocationServiceDisabled", Selector = "didLocationServiceDisabled", ReturnType = typeof (bool))]
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "DidStopUpdating", Selector = "didStopUpdating:", ParameterType = new Type [] { typeof (NSDictionary) }, ParameterByRef = new bool [] { false })]
	public interface IGCClientDelegate : INativeObject, IDisposable
	{
		// @required -(void)didGeolocationAvailable:(NSString * _Nonnull)data;
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("didGeolocationAvailable:")]
		[Preserve (Conditional=true)]
		void DidGeolocationAvailable (string data);
	}

	/// <summary>
	/// The optional selectors updateLog: and didStopUpdating: are exposed as extension methods on
	/// IGCClientDelegate rather than as interface members, so an implementer is not forced to
	/// provide them, and callers can still invoke them on any implementer.
	/// </summary>
	public static class GCClientDelegate_Extensions
	{
		// @optional -(void)updateLog:(NSString * _Nonnull)message;
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void UpdateLog (this IGCClientDelegate This, string message)
		{
		}

		// @optional -(void)didStopUpdating:(NSDictionary * _Nullable)info;
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void DidStopUpdating (this IGCClientDelegate This, NSDictionary info)
		{
		}
	}

	// typedef NS_ENUM (NSInteger, GCCancelReason) {
	[Native]
	public enum GCCancelReason : long
	{
		// GCCancelReasonNoReason = 0,
		NoReason = 0,
		// GCCancelReasonUserCancels = 1,
		UserCancels = 1,
		// GCCancelReasonApplicationEntersBackground = 2,
		ApplicationEntersBackground = 2,
		// GCCancelReasonRequestNotNeeded = 3,
		RequestNotNeeded = 3,
		// GCCancelReasonLongRequest = 4,
		LongRequest = 4,
		// GCCancelReasonOther = 5
		Other = 5,
	}

	// @interface GCMyIpError : NSObject
	[Register ("GCMyIpError", true)]
	public class GCMyIpError : NSObject
	{
	}
}
