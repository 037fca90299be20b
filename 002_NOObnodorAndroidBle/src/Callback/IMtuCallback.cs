/*
 * Maps the Java MtuCallback interface to .NET; its one method receives a BluetoothDevice and an
 * int.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/MtuCallback", "", "NO.Obnodor.Android.Ble.Callback.IMtuCallbackInvoker")]
	public interface IMtuCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// p1 is the int from the (BluetoothDevice, I) signature, as Java passes it.
		/// </summary>
		[global::Android.Runtime.Register ("onMtuChanged", "(Landroid/bluetooth/BluetoothDevice;I)V", "GetOnMtuChanged_Landroid_bluetooth_BluetoothDevice_IHandler:NO.Obnodor.Android.Ble.Callback.IMtuCallbackInvoker, PrivoTo")]
		void OnMtuChanged (global::Android.Bluetooth.BluetoothDevice p0, int p1);

	}
}
