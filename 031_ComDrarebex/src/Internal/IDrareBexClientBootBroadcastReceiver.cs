// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Drarebex.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.drarebex.internal']/interface[@name='DrareBexClientBootBroadcastReceiver']"
	[Register ("com/drarebex/internal/DrareBexClientBootBroadcastReceiver", "", "Com.Drarebex.Internal.IDrareBexClientBootBroadcastReceiverInvoker")]
	public partial interface IDrareBexClientBootBroadcastReceiver : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarebex.internal']/interface[@name='DrareBexClientBootBroadcastReceiver']/method[@name='values' and count(parameter)=2 and parameter[1][@type='java.net.HttpURLConnection'] and parameter[2][@type='com.drarebex.interfaces.ILogger']]"
		[Register ("values", "(Ljava/net/HttpURLConnection;Lcom/drarebex/interfaces/ILogger;)V", "GetValues_Ljava_net_HttpURLConnection_Lcom_drarebex_interfaces_ILogger_Handler:Com.Drarebex.Internal.IDrareBexClientBootBroadcastReceiverInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
		void Values (global::Java.Net.HttpURLConnection p0, global::Com.Drarebex.Interfaces.ILogger p1);
	}
}
