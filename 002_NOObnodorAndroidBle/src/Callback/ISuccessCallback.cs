/*
 * Maps the Java SuccessCallback interface to .NET, with one method that receives the
 * BluetoothDevice when Java reports that a request completed.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/SuccessCallback", "", "NO.Obnodor.Android.Ble.Callback.ISuccessCallbackInvoker")]
	public interface ISuccessCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onRequestCompleted", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnRequestCompleted_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.Callback.ISuccessCallbackInvoker, PrivoTo")]
		void OnRequestCompleted (global::Android.Bluetooth.BluetoothDevice p0);

	}
}
