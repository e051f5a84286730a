// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.geocomply.internal']/interface[@name='setEventListener']"
	[Register ("com/geocomply/internal/setEventListener", "", "Com.Geocomply.Internal.ISetEventListenerInvoker")]
	public partial interface ISetEventListener : IJavaObject, IJavaPeerable {
	}
}
