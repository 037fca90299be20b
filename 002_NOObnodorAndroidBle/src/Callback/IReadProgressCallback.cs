/*
 * Maps the Java ReadProgressCallback interface to .NET; its one method receives a BluetoothDevice,
 * a byte array and an int.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/ReadProgressCallback", "", "NO.Obnodor.Android.Ble.Callback.IReadProgressCallbackInvoker")]
	public interface IReadProgressCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The Java byte[] ([B) arrives as a .NET byte[], and p2 is the trailing int.
		/// </summary>
		[global::Android.Runtime.Register ("onPacketReceived", "(Landroid/bluetooth/BluetoothDevice;[BI)V", "GetOnPacketReceived_Landroid_bluetooth_BluetoothDevice_arrayBIHandler:NO.Obnodor.Android.Ble.Callback.IReadProgressCallbackInvoker, PrivoTo")]
		void OnPacketReceived (global::Android.Bluetooth.BluetoothDevice p0, byte[] p1, int p2);

	}
}
