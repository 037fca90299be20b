using System;
using Android.Runtime;

namespace NO.Obnodor.Android.Ble.Utils {
	// Metadata.xml XPath interface reference: path="/api/package[@name='no.obnodor.android.ble.utils']/interface[@name='ILogger']"
	[Register ("no/obnodor/android/ble/utils/ILogger", "", "NO.Obnodor.Android.Ble.Utils.ILoggerInvoker")]
	internal partial interface ILogger : IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble.utils']/interface[@name='ILogger']/method[@name='log' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.Object[]']]"
		[Register ("log", "(II[Ljava/lang/Object;)V", "GetLog_IIarrayLjava_lang_Object_Handler", ParameterCount=3)]
		void Log (int p0, int p1, params Java.Lang.Object[] p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble.utils']/interface[@name='ILogger']/method[@name='log' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("log", "(ILjava/lang/String;)V", "GetLog_ILjava_lang_String_Handler", ParameterCount=2)]
		void Log (int p0, string p1);
	}
}
