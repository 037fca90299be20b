/*
 * Maps the Java PhyCallback interface to .NET; its one method receives a BluetoothDevice and two
 * ints.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/PhyCallback", "", "NO.Obnodor.Android.Ble.Callback.IPhyCallbackInvoker")]
	public interface IPhyCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// p1 and p2 keep the II order of the JNI signature, so swapping them would swap the
		/// values.
		/// </summary>
		[global::Android.Runtime.Register ("onPhyChanged", "(Landroid/bluetooth/BluetoothDevice;II)V", "GetOnPhyChanged_Landroid_bluetooth_BluetoothDevice_IIHandler:NO.Obnodor.Android.Ble.Callback.IPhyCallbackInvoker, PrivoTo")]
		void OnPhyChanged (global::Android.Bluetooth.BluetoothDevice p0, int p1, int p2);

	}
}
