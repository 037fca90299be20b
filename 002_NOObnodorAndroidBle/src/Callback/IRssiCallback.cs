/*
 * Maps the Java RssiCallback interface to .NET; its one method receives a BluetoothDevice and an
 * int.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/RssiCallback", "", "NO.Obnodor.Android.Ble.Callback.IRssiCallbackInvoker")]
	public interface IRssiCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// p1 is the single int of the (BluetoothDevice, I) signature.
		/// </summary>
		[global::Android.Runtime.Register ("onRssiRead", "(Landroid/bluetooth/BluetoothDevice;I)V", "GetOnRssiRead_Landroid_bluetooth_BluetoothDevice_IHandler:NO.Obnodor.Android.Ble.Callback.IRssiCallbackInvoker, PrivoTo")]
		void OnRssiRead (global::Android.Bluetooth.BluetoothDevice p0, int p1);

	}
}
