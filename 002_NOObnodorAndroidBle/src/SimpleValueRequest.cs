/*
 * Managed peer of a generic Java value-request class, mapped to it by its registered Java name.
 */
using System;
using Android.Runtime;

namespace NO.Obnodor.Android.Ble
{
	// Metadata.xml XPath class reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='SimpleValueRequest']"
	[global::Android.Runtime.Register ("no/obnodor/android/ble/SimpleValueRequest", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public class SimpleValueRequest : global::Java.Lang.Object {
		// The runtime calls this to wrap an existing Java object; transfer says who owns the JNI
		// reference.
		protected SimpleValueRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
