/*
 * Maps the Java WriteProgressCallback interface to .NET; its one method receives a
 * BluetoothDevice, a byte array and an int.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/WriteProgressCallback", "", "NO.Obnodor.Android.Ble.Callback.IWriteProgressCallbackInvoker")]
	public interface IWriteProgressCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Same shape as OnPacketReceived: a [B array as byte[], then an int.
		/// </summary>
		[global::Android.Runtime.Register ("onPacketSent", "(Landroid/bluetooth/BluetoothDevice;[BI)V", "GetOnPacketSent_Landroid_bluetooth_BluetoothDevice_arrayBIHandler:NO.Obnodor.Android.Ble.Callback.IWriteProgressCallbackInvoker, PrivoTo")]
		void OnPacketSent (global::Android.Bluetooth.BluetoothDevice p0, byte[] p1, int p2);

	}
}
