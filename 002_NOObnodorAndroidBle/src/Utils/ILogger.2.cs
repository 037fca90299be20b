/*
 * Declares the .NET form of the Java ILogger interface, whose two log overloads differ by
 * signature: two ints with an Object array, or an int with a String.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace NO.Obnodor.Android.Ble.Utils
{
	[global::Android.Runtime.Register ("no/obnodor/android/ble/utils/ILogger", "", "NO.Obnodor.Android.Ble.Utils.ILoggerInvoker")]
	public interface ILogger : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// params lets callers list the trailing objects one by one; they still cross JNI as one
		/// Object[].
		/// </summary>
		[global::Android.Runtime.Register ("log", "(II[Ljava/lang/Object;)V", "GetLog_IIarrayLjava_lang_Object_Handler:NO.Obnodor.Android.Ble.Utils.ILoggerInvoker, PrivoTo")]
		void Log (int p0, int p1, params global::Java.Lang.Object[] p2);

		[global::Android.Runtime.Register ("log", "(ILjava/lang/String;)V", "GetLog_ILjava_lang_String_Handler:NO.Obnodor.Android.Ble.Utils.ILoggerInvoker, PrivoTo")]
		void Log (int p0, string p1);

	}
}
