/*
 * Declares the .NET form of the Java callbacks for bonding, connection state, readiness, errors,
 * link loss and service discovery, each given the BluetoothDevice it concerns. A class
 * implementing it must supply all twelve members, since none has a body.
 */
namespace NO.Obnodor.Android.Ble {
	/// <summary>
	/// Binds the Java interface no.obnodor.android.ble.BleManagerCallbacks. Each member's Register
	/// attribute names the Java method, its JNI signature and the invoker handler getter in
	/// assembly PrivoTo. Renaming a method or changing its parameters without updating all three
	/// breaks dispatch between Java and .NET.
	/// </summary>
	[global::Android.Runtime.Register ("no/obnodor/android/ble/BleManagerCallbacks", "", "NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker")]
	public interface IBleManagerCallbacks : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Bonding uses three members, OnBonded, OnBondingFailed and OnBondingRequired, and each
		/// receives only the device, like ten of the twelve members here.
		/// </summary>
		[global::Android.Runtime.Register ("onBonded", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnBonded_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnBonded (global::Android.Bluetooth.BluetoothDevice p0);

		[global::Android.Runtime.Register ("onBondingFailed", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnBondingFailed_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnBondingFailed (global::Android.Bluetooth.BluetoothDevice p0);

		[global::Android.Runtime.Register ("onBondingRequired", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnBondingRequired_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnBondingRequired (global::Android.Bluetooth.BluetoothDevice p0);

		/// <summary>
		/// Connection state is split across OnDeviceConnecting, OnDeviceConnected,
		/// OnDeviceDisconnecting and OnDeviceDisconnected, and each takes just the device. With
		/// identical parameters, they are told apart only by the Java method name they are
		/// registered under.
		/// </summary>
		[global::Android.Runtime.Register ("onDeviceConnected", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnDeviceConnected_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnDeviceConnected (global::Android.Bluetooth.BluetoothDevice p0);

		[global::Android.Runtime.Register ("onDeviceConnecting", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnDeviceConnecting_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnDeviceConnecting (global::Android.Bluetooth.BluetoothDevice p0);

		[global::Android.Runtime.Register ("onDeviceDisconnected", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnDeviceDisconnected_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnDeviceDisconnected (global::Android.Bluetooth.BluetoothDevice p0);

		[global::Android.Runtime.Register ("onDeviceDisconnecting", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnDeviceDisconnecting_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnDeviceDisconnecting (global::Android.Bluetooth.BluetoothDevice p0);

		/// <summary>
		/// Takes only the device, so no reason code or message reaches the implementation here.
		/// </summary>
		[global::Android.Runtime.Register ("onDeviceNotSupported", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnDeviceNotSupported_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnDeviceNotSupported (global::Android.Bluetooth.BluetoothDevice p0);

		/// <summary>
		/// Has the same single-device signature as the connection members; only its registered Java
		/// name, onDeviceReady, separates it from them.
		/// </summary>
		[global::Android.Runtime.Register ("onDeviceReady", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnDeviceReady_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnDeviceReady (global::Android.Bluetooth.BluetoothDevice p0);

		/// <summary>
		/// OnError is the only member with a string: the Java String arrives as p1, a .NET string,
		/// followed by the int p2.
		/// </summary>
		[global::Android.Runtime.Register ("onError", "(Landroid/bluetooth/BluetoothDevice;Ljava/lang/String;I)V", "GetOnError_Landroid_bluetooth_BluetoothDevice_Ljava_lang_String_IHandler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnError (global::Android.Bluetooth.BluetoothDevice p0, string p1, int p2);

		/// <summary>
		/// Kept apart from OnDeviceDisconnected, so an implementation can react to
		/// onLinkLossOccurred separately while taking the same device argument.
		/// </summary>
		[global::Android.Runtime.Register ("onLinkLossOccurred", "(Landroid/bluetooth/BluetoothDevice;)V", "GetOnLinkLossOccurred_Landroid_bluetooth_BluetoothDevice_Handler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnLinkLossOccurred (global::Android.Bluetooth.BluetoothDevice p0);

		/// <summary>
		/// The Z in the signature is a Java boolean, passed here as bool p1; OnError and this
		/// member are the only ones with arguments besides the device.
		/// </summary>
		[global::Android.Runtime.Register ("onServicesDiscovered", "(Landroid/bluetooth/BluetoothDevice;Z)V", "GetOnServicesDiscovered_Landroid_bluetooth_BluetoothDevice_ZHandler:NO.Obnodor.Android.Ble.IBleManagerCallbacksInvoker, PrivoTo")]
		void OnServicesDiscovered (global::Android.Bluetooth.BluetoothDevice p0, bool p1);

	}
}
