/*
 * Binds a Java class as an abstract managed subclass of BluetoothGattCallback whose callback
 * overrides forward each call to that Java class's own implementation. Every override packs its
 * arguments into a stack array of JNI values, turning objects into handles and enums into ints. It
 * then calls the Java method named by an id string made of the method name and its JNI signature.
 * All of them share one static member table that ties the managed type to the Java class and finds
 * methods by those ids. The overrides are sealed, so a managed subclass can't replace them;
 * OnConnectionUpdated is a plain public method instead.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace NO.Obnodor.Android.Ble
{
	// Metadata.xml XPath class reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']"
	[global::Android.Runtime.Register ("no/obnodor/android/ble/MainThreadBluetoothGattCallback", DoNotGenerateAcw=true)]
	public abstract class MainThreadBluetoothGattCallback : global::Android.Bluetooth.BluetoothGattCallback {
		/// <summary>
		/// One table per class: it binds this managed type to the Java class path given here and
		/// resolves the Java methods named by each __id string below. Every property and call in
		/// this class reads from it, so the path must match the Java class exactly or the class and
		/// its methods can't be found.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("no/obnodor/android/ble/MainThreadBluetoothGattCallback", typeof (MainThreadBluetoothGattCallback));

		/// <summary>
		/// Hides the base class_ref and returns the handle of this class's own Java class
		/// reference, taken from the table above.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's table rather than the one of BluetoothGattCallback, so
		/// member lookups resolve against this Java class.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType return the Java class handle and the managed type held
		/// by the same table, so the pair always names this one class.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists: javaReference is its handle, and transfer says
		/// how the wrapper treats ownership of that reference. The class is abstract and this
		/// constructor protected, so it is reached only through a subclass such as the invoker.
		/// </summary>
		protected MainThreadBluetoothGattCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onCharacteristicChanged' and count(parameter)=2 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='android.bluetooth.BluetoothGattCharacteristic']]"
		[Register ("onCharacteristicChanged", "(Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattCharacteristic;)V", "")]
		public sealed override unsafe void OnCharacteristicChanged (global::Android.Bluetooth.BluetoothGatt gatt, global::Android.Bluetooth.BluetoothGattCharacteristic characteristic)
		{
			// Method name plus JNI signature: two object parameters and a void (V) return. It must
			// match the Java declaration exactly, because it is the key used to find the method.
			const string __id = "onCharacteristicChanged.(Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattCharacteristic;)V";
			try {
				// Stack space for exactly two arguments, filled in the order of the signature; it
				// lasts only for this call, so nothing is allocated on the heap.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null gatt is sent as a zero handle, which reaches Java as null instead of
				// failing here.
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue ((characteristic == null) ? IntPtr.Zero : ((global::Java.Lang.Object) characteristic).Handle);
				// A non-virtual call runs the body declared by this Java class itself, so dispatch
				// doesn't go on to a Java override of the method.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed wrappers reachable until the Java call has returned, so the
				// garbage collector can't collect them while their handles are still in use.
				GC.KeepAlive (gatt);
				GC.KeepAlive (characteristic);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onCharacteristicRead' and count(parameter)=3 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='android.bluetooth.BluetoothGattCharacteristic'] and parameter[3][@type='android.bluetooth.GattStatus']]"
		[Register ("onCharacteristicRead", "(Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattCharacteristic;I)V", "")]
		public sealed override unsafe void OnCharacteristicRead (global::Android.Bluetooth.BluetoothGatt gatt, global::Android.Bluetooth.BluetoothGattCharacteristic characteristic, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status)
		{
			const string __id = "onCharacteristicRead.(Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattCharacteristic;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue ((characteristic == null) ? IntPtr.Zero : ((global::Java.Lang.Object) characteristic).Handle);
				__args [2] = new JniArgumentValue ((int) status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
				GC.KeepAlive (characteristic);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onCharacteristicWrite' and count(parameter)=3 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='android.bluetooth.BluetoothGattCharacteristic'] and parameter[3][@type='android.bluetooth.GattStatus']]"
		[Register ("onCharacteristicWrite", "(Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattCharacteristic;I)V", "")]
		public sealed override unsafe void OnCharacteristicWrite (global::Android.Bluetooth.BluetoothGatt gatt, global::Android.Bluetooth.BluetoothGattCharacteristic characteristic, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status)
		{
			// Same layout as the read callback with its own id; the two ids differ only in the
			// method name, so swapping them would still type-check but call the other Java method.
			const string __id = "onCharacteristicWrite.(Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattCharacteristic;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue ((characteristic == null) ? IntPtr.Zero : ((global::Java.Lang.Object) characteristic).Handle);
				__args [2] = new JniArgumentValue ((int) status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
				GC.KeepAlive (characteristic);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onConnectionStateChange' and count(parameter)=3 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='android.bluetooth.GattStatus'] and parameter[3][@type='android.bluetooth.ProfileState']]"
		[Register ("onConnectionStateChange", "(Landroid/bluetooth/BluetoothGatt;II)V", "")]
		public sealed override unsafe void OnConnectionStateChange (global::Android.Bluetooth.BluetoothGatt gatt, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.ProfileState newState)
		{
			const string __id = "onConnectionStateChange.(Landroid/bluetooth/BluetoothGatt;II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue ((int) status);
				__args [2] = new JniArgumentValue ((int) newState);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Only gatt holds a Java handle here, so it is the one argument kept alive.
				GC.KeepAlive (gatt);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onConnectionUpdated' and count(parameter)=5 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("onConnectionUpdated", "(Landroid/bluetooth/BluetoothGatt;IIII)V", "")]
		public unsafe void OnConnectionUpdated (global::Android.Bluetooth.BluetoothGatt gatt, int interval, int latency, int timeout, int status)
		{
			// Unlike the other callbacks this is neither an override nor virtual, so a subclass
			// can hide it with new but can't override it; calling it runs the Java body.
			const string __id = "onConnectionUpdated.(Landroid/bluetooth/BluetoothGatt;IIII)V";
			try {
				// Five slots: the gatt handle, then the four ints copied in order with no range
				// checks; for example interval 6, latency 0, timeout 500 and status 0 reach Java
				// as those same numbers.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue (interval);
				__args [2] = new JniArgumentValue (latency);
				__args [3] = new JniArgumentValue (timeout);
				__args [4] = new JniArgumentValue (status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onDescriptorRead' and count(parameter)=3 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='android.bluetooth.BluetoothGattDescriptor'] and parameter[3][@type='android.bluetooth.GattStatus']]"
		[Register ("onDescriptorRead", "(Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattDescriptor;I)V", "")]
		public sealed override unsafe void OnDescriptorRead (global::Android.Bluetooth.BluetoothGatt gatt, global::Android.Bluetooth.BluetoothGattDescriptor descriptor, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status)
		{
			// Same shape as the characteristic callbacks, but the second slot carries a descriptor
			// handle, matching BluetoothGattDescriptor in the signature.
			const string __id = "onDescriptorRead.(Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattDescriptor;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue ((descriptor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) descriptor).Handle);
				__args [2] = new JniArgumentValue ((int) status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
				// descriptor is backed by a Java object as well, so it is kept alive along with
				// gatt.
				GC.KeepAlive (descriptor);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onDescriptorWrite' and count(parameter)=3 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='android.bluetooth.BluetoothGattDescriptor'] and parameter[3][@type='android.bluetooth.GattStatus']]"
		[Register ("onDescriptorWrite", "(Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattDescriptor;I)V", "")]
		public sealed override unsafe void OnDescriptorWrite (global::Android.Bluetooth.BluetoothGatt gatt, global::Android.Bluetooth.BluetoothGattDescriptor descriptor, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status)
		{
			// Mirrors OnDescriptorRead argument for argument; only the method name in the id
			// differs.
			const string __id = "onDescriptorWrite.(Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattDescriptor;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue ((descriptor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) descriptor).Handle);
				__args [2] = new JniArgumentValue ((int) status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
				GC.KeepAlive (descriptor);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onMtuChanged' and count(parameter)=3 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='int'] and parameter[3][@type='android.bluetooth.GattStatus']]"
		[Register ("onMtuChanged", "(Landroid/bluetooth/BluetoothGatt;II)V", "")]
		public sealed override unsafe void OnMtuChanged (global::Android.Bluetooth.BluetoothGatt gatt, int mtu, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status)
		{
			// The signature is (gatt, I, I): mtu is already an int and goes in as is, while status
			// is an enum cast to int, and the order must stay mtu then status.
			const string __id = "onMtuChanged.(Landroid/bluetooth/BluetoothGatt;II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue (mtu);
				__args [2] = new JniArgumentValue ((int) status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onPhyRead' and count(parameter)=4 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='android.bluetooth.LE.ScanSettingsPhy'] and parameter[3][@type='android.bluetooth.LE.ScanSettingsPhy'] and parameter[4][@type='android.bluetooth.GattStatus']]"
		[Register ("onPhyRead", "(Landroid/bluetooth/BluetoothGatt;III)V", "")]
		public sealed override unsafe void OnPhyRead (global::Android.Bluetooth.BluetoothGatt gatt, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.LE.ScanSettingsPhy txPhy, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.LE.ScanSettingsPhy rxPhy, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status)
		{
			// txPhy and rxPhy are ScanSettingsPhy enums sent as ints; their numbers must agree
			// with what the Java method expects, because nothing converts them.
			const string __id = "onPhyRead.(Landroid/bluetooth/BluetoothGatt;III)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue ((int) txPhy);
				__args [2] = new JniArgumentValue ((int) rxPhy);
				__args [3] = new JniArgumentValue ((int) status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onPhyUpdate' and count(parameter)=4 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='android.bluetooth.LE.ScanSettingsPhy'] and parameter[3][@type='android.bluetooth.LE.ScanSettingsPhy'] and parameter[4][@type='android.bluetooth.GattStatus']]"
		[Register ("onPhyUpdate", "(Landroid/bluetooth/BluetoothGatt;III)V", "")]
		public sealed override unsafe void OnPhyUpdate (global::Android.Bluetooth.BluetoothGatt gatt, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.LE.ScanSettingsPhy txPhy, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.LE.ScanSettingsPhy rxPhy, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status)
		{
			// Same four-slot layout as OnPhyRead; only the method name in the id differs.
			const string __id = "onPhyUpdate.(Landroid/bluetooth/BluetoothGatt;III)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue ((int) txPhy);
				__args [2] = new JniArgumentValue ((int) rxPhy);
				__args [3] = new JniArgumentValue ((int) status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onReadRemoteRssi' and count(parameter)=3 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='int'] and parameter[3][@type='android.bluetooth.GattStatus']]"
		[Register ("onReadRemoteRssi", "(Landroid/bluetooth/BluetoothGatt;II)V", "")]
		public sealed override unsafe void OnReadRemoteRssi (global::Android.Bluetooth.BluetoothGatt gatt, int rssi, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status)
		{
			// rssi goes across as the raw int, sign and all, since nothing here checks its range.
			const string __id = "onReadRemoteRssi.(Landroid/bluetooth/BluetoothGatt;II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue (rssi);
				__args [2] = new JniArgumentValue ((int) status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onReliableWriteCompleted' and count(parameter)=2 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='android.bluetooth.GattStatus']]"
		[Register ("onReliableWriteCompleted", "(Landroid/bluetooth/BluetoothGatt;I)V", "")]
		public sealed override unsafe void OnReliableWriteCompleted (global::Android.Bluetooth.BluetoothGatt gatt, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status)
		{
			// Two slots, gatt then status, the smallest layout among these callbacks;
			// OnServicesDiscovered uses the same one.
			const string __id = "onReliableWriteCompleted.(Landroid/bluetooth/BluetoothGatt;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue ((int) status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MainThreadBluetoothGattCallback']/method[@name='onServicesDiscovered' and count(parameter)=2 and parameter[1][@type='android.bluetooth.BluetoothGatt'] and parameter[2][@type='android.bluetooth.GattStatus']]"
		[Register ("onServicesDiscovered", "(Landroid/bluetooth/BluetoothGatt;I)V", "")]
		public sealed override unsafe void OnServicesDiscovered (global::Android.Bluetooth.BluetoothGatt gatt, [global::Android.Runtime.GeneratedEnum] global::Android.Bluetooth.GattStatus status)
		{
			// Same two-slot layout as OnReliableWriteCompleted; only gatt needs keeping alive
			// afterwards.
			const string __id = "onServicesDiscovered.(Landroid/bluetooth/BluetoothGatt;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((gatt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gatt).Handle);
				__args [1] = new JniArgumentValue ((int) status);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (gatt);
			}
		}
	}
}
