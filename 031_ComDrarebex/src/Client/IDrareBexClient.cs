// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Drarebex.Client {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.drarebex.client']/interface[@name='IDrareBexClient']"
	[Register ("com/drarebex/client/IDrareBexClient", "", "Com.Drarebex.Client.IDrareBexClientInvoker")]
	public partial interface IDrareBexClient : IJavaObject, IJavaPeerable {
	}
}
