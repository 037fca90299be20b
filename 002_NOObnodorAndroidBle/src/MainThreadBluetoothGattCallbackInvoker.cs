/*
 * Supplies a concrete internal subclass of the abstract callback class, registered to the same
 * Java class, so a Java object of that class can be wrapped in a managed object even though the
 * abstract type can't be created. It overrides only the member table and ThresholdType; the Java
 * class handle and every callback come from the base class.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace NO.Obnodor.Android.Ble
{
	// Metadata.xml XPath class reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']"
	[global::Android.Runtime.Register ("no/obnodor/android/ble/MainThreadBluetoothGattCallback", DoNotGenerateAcw=true)]
	internal class MainThreadBluetoothGattCallbackInvoker : MainThreadBluetoothGattCallback {

		public MainThreadBluetoothGattCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("no/obnodor/android/ble/MainThreadBluetoothGattCallback", typeof (MainThreadBluetoothGattCallbackInvoker));

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

	}
}
