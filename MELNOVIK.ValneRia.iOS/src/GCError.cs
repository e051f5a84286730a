using ObjCRuntime;
using Foundation;

namespace MELNOVIK.ValneRia.iOS {
	// @interface GCError : NSObject
	[BaseType (typeof(NSObject))]
	interface GCError {
	}
}
