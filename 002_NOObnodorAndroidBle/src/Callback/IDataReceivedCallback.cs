/*
 * Maps the Java DataReceivedCallback interface to .NET, handing the implementation a
 * BluetoothDevice and a Data object.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/DataReceivedCallback", "", "NO.Obnodor.Android.Ble.Callback.IDataReceivedCallbackInvoker")]
	public interface IDataReceivedCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Data is the .NET wrapper of the Java Data class named in the signature, so both sides
		/// must keep that class.
		/// </summary>
		[global::Android.Runtime.Register ("onDataReceived", "(Landroid/bluetooth/BluetoothDevice;Lno/obnodor/android/ble/data/Data;)V", "GetOnDataReceived_Landroid_bluetooth_BluetoothDevice_Lno_obnodor_android_ble_data_Data_Handler:NO.Obnodor.Android.Ble.Callback.IDataReceivedCallbackInvoker, PrivoTo")]
		void OnDataReceived (global::Android.Bluetooth.BluetoothDevice p0, global::NO.Obnodor.Android.Ble.Data.Data p1);

	}
}
