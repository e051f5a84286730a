// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Core {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.geocomply.core']/interface[@name='Resources']"
	[Register ("com/geocomply/core/Resources", "", "Com.Geocomply.Core.IResourcesInvoker")]
	public partial interface IResources : IJavaObject, IJavaPeerable {
	}
}
