/*
 * Maps the Java DataSentCallback interface to .NET, handing the implementation a BluetoothDevice
 * and the Data that was sent.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/DataSentCallback", "", "NO.Obnodor.Android.Ble.Callback.IDataSentCallbackInvoker")]
	public interface IDataSentCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Same parameter shape as OnDataReceived; only the Java method name tells the two apart.
		/// </summary>
		[global::Android.Runtime.Register ("onDataSent", "(Landroid/bluetooth/BluetoothDevice;Lno/obnodor/android/ble/data/Data;)V", "GetOnDataSent_Landroid_bluetooth_BluetoothDevice_Lno_obnodor_android_ble_data_Data_Handler:NO.Obnodor.Android.Ble.Callback.IDataSentCallbackInvoker, PrivoTo")]
		void OnDataSent (global::Android.Bluetooth.BluetoothDevice p0, global::NO.Obnodor.Android.Ble.Data.Data p1);

	}
}
