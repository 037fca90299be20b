/*
 * Maps the Java FailCallback interface to .NET; its one method receives the BluetoothDevice and an
 * int.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/FailCallback", "", "NO.Obnodor.Android.Ble.Callback.IFailCallbackInvoker")]
	public interface IFailCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// p1 is the single int of the JNI signature; its values come from the Java caller.
		/// </summary>
		[global::Android.Runtime.Register ("onRequestFailed", "(Landroid/bluetooth/BluetoothDevice;I)V", "GetOnRequestFailed_Landroid_bluetooth_BluetoothDevice_IHandler:NO.Obnodor.Android.Ble.Callback.IFailCallbackInvoker, PrivoTo")]
		void OnRequestFailed (global::Android.Bluetooth.BluetoothDevice p0, int p1);

	}
}
