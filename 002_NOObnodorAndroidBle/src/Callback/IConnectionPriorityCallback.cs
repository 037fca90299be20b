/*
 * Maps the Java ConnectionPriorityCallback interface to .NET; its one method receives a
 * BluetoothDevice and three ints.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/ConnectionPriorityCallback", "", "NO.Obnodor.Android.Ble.Callback.IConnectionPriorityCallbackInvoker")]
	public interface IConnectionPriorityCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// p1, p2 and p3 follow the III order of the JNI signature, so reordering them here would
		/// swap the values Java passes.
		/// </summary>
		[global::Android.Runtime.Register ("onConnectionUpdated", "(Landroid/bluetooth/BluetoothDevice;III)V", "GetOnConnectionUpdated_Landroid_bluetooth_BluetoothDevice_IIIHandler:NO.Obnodor.Android.Ble.Callback.IConnectionPriorityCallbackInvoker, PrivoTo")]
		void OnConnectionUpdated (global::Android.Bluetooth.BluetoothDevice p0, int p1, int p2, int p3);

	}
}
