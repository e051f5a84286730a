using System;
using Android.Runtime;

namespace Com.Geocomply.Internal {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.geocomply.internal']/interface[@name='ϛ']"
	[Register ("com/geocomply/internal/ϛ", "", "Com.Geocomply.Internal.IϚInvoker")]
	public interface IϚ : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/interface[@name='ϛ']/method[@name='ˏ' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("ˏ", "(Ljava/lang/String;Ljava/lang/String;)V", "Getˏ_Ljava_lang_String_Ljava_lang_String_Handler:Com.Geocomply.Internal.IϚInvoker, NorroRex.Droid")]
		void ˏ (string p0 , string p1 );

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/interface[@name='ϛ']/method[@name='ˋ' and count(parameter)=15 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='java.lang.String'] and parameter[12][@type='java.lang.String'] and parameter[13][@type='java.lang.String'] and parameter[14][@type='java.lang.String'] and parameter[15][@type='java.lang.String[]']]"
		[Register ("ˋ", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;)Ljava/lang/Object;", "Getˋ_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_Handler:Com.Geocomply.Internal.IϚInvoker, NorroRex.Droid")]
		Java.Lang.Object ˋ (string p0 , string p1 , string p2 , string p3 , string p4 , string p5 , string p6 , string p7 , string p8 , string p9 , string p10 , string p11 , string p12 , string p13 , string[] p14 );

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/interface[@name='ϛ']/method[@name='ˊ' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("ˊ", "(Ljava/lang/String;Ljava/lang/String;)V", "Getˊ_Ljava_lang_String_Ljava_lang_String_Handler:Com.Geocomply.Internal.IϚInvoker, NorroRex.Droid")]
		void ˊ (string p0 , string p1 );

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/interface[@name='ϛ']/method[@name='ˋ' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("ˋ", "(Ljava/lang/String;ILjava/lang/String;)V", "Getˋ_Ljava_lang_String_ILjava_lang_String_Handler:Com.Geocomply.Internal.IϚInvoker, NorroRex.Droid")]
		void ˋ (string p0 , int p1 , string p2 );

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/interface[@name='ϛ']/method[@name='ॱ' and count(parameter)=4 and parameter[1][@type='com.geocomply.core.ı.if'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[Register ("ॱ", "(Lcom/geocomply/core/ı$if;Ljava/lang/String;ILjava/lang/String;)V", "Getॱ_Lcom_geocomply_core_ı_if_Ljava_lang_String_ILjava_lang_String_Handler:Com.Geocomply.Internal.IϚInvoker, NorroRex.Droid")]
		void ॱ (global::Com.Geocomply.Core.ı.IIf p0 , string p1 , int p2 , string p3 );

	}
}
