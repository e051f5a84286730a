// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Drarebex.Client {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.drarebex.client']/interface[@name='DrareBexClientListener']"
	[Register ("com/drarebex/client/DrareBexClientListener", "", "Com.Drarebex.Client.IDrareBexClientListenerInvoker")]
	public partial interface IDrareBexClientListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarebex.client']/interface[@name='DrareBexClientListener']/method[@name='onGeolocationAvailable' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onGeolocationAvailable", "(Ljava/lang/String;)V", "GetOnGeolocationAvailable_Ljava_lang_String_Handler:Com.Drarebex.Client.IDrareBexClientListenerInvoker, NorroRex.Droid")]
		void OnGeolocationAvailable (string data);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarebex.client']/interface[@name='DrareBexClientListener']/method[@name='onGeolocationFailed' and count(parameter)=2 and parameter[1][@type='com.drarebex.client.Error'] and parameter[2][@type='java.lang.String']]"
		[Register ("onGeolocationFailed", "(Lcom/drarebex/client/Error;Ljava/lang/String;)V", "GetOnGeolocationFailed_Lcom_drarebex_client_Error_Ljava_lang_String_Handler:Com.Drarebex.Client.IDrareBexClientListenerInvoker, NorroRex.Droid")]
		void OnGeolocationFailed (global::Com.Drarebex.Client.Error errorCode, string errorMessage);
	}
}
