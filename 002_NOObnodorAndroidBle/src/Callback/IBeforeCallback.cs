/*
 * Maps the Java BeforeCallback interface to .NET, with one method that receives the
 * BluetoothDevice when Java reports that a request has started.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/BeforeCallback", "", "NO.Obnodor.Android.Ble.Callback.IBeforeCallbackInvoker")]
	public interface IBeforeCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onRequestStarted", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnRequestStarted_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.Callback.IBeforeCallbackInvoker, PrivoTo")]
		void OnRequestStarted (global::Android.Bluetooth.BluetoothDevice p0);

	}
}
