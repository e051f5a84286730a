using ObjCRuntime;
using Foundation;

namespace MELNOVIK.ValneRia.iOS {
	// @interface GCCustomFields : NSObject
	[BaseType (typeof(NSObject))]
	interface GCCustomFields {
		// -(void)setValue:(NSString * _Nonnull)fieldValue forKey:(NSString * _Nonnull)fieldKey;
		[Export ("setValue:forKey:")]
		void SetValue (string fieldValue, string fieldKey);

		// -(void)removeValueForKey:(NSString * _Nonnull)fieldKey;
		[Export ("removeValueForKey:")]
		void RemoveValueForKey (string fieldKey);

		// -(void)removeAllValues;
		[Export ("removeAllValues")]
		void RemoveAllValues ();
	}
}
