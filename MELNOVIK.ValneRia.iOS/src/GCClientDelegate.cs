using ObjCRuntime;
using Foundation;

namespace MELNOVIK.ValneRia.iOS {
	// @protocol GCClientDelegate <NSObject>
	[Protocol, Model]
	[BaseType (typeof(NSObject))]
	interface GCClientDelegate {
		// @required -(void)didGeolocationAvailable:(NSString * _Nonnull)data;
		[Abstract]
		[Export ("didGeolocationAvailable:")]
		void DidGeolocationAvailable (string data);

		// @required -(void)didGeolocationFailed:(GCError * _Nonnull)error;
		[Abstract]
		[Export ("didGeolocationFailed:")]
		void DidGeolocationFailed (GCError error);

		// @optional -(void)didStopUpdating:(NSDictionary * _Nonnull)info __attribute__((deprecated("")));
		[Export ("didStopUpdating:")]
		void DidStopUpdating (NSDictionary info);

		// @optional -(void)updateLog:(NSString * _Nonnull)message;
		[Export ("updateLog:")]
		void UpdateLog (string message);
	}
}
