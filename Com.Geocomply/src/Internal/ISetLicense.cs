// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.geocomply.internal']/interface[@name='setLicense']"
	[Register ("com/geocomply/internal/setLicense", "", "Com.Geocomply.Internal.ISetLicenseInvoker")]
	public partial interface ISetLicense : IJavaObject, IJavaPeerable {
	}
}
