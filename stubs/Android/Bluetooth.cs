// A stand-in for the Android.Bluetooth and Android.Bluetooth.LE parts of Mono.Android, written for
// this project: only the types the BLE binding names. This machine has no Bluetooth stack, so the
// callbacks are never called and do nothing.
using System;
using Android.Runtime;

namespace Android.Bluetooth
{
	public sealed class BluetoothDevice : Java.Lang.Object
	{
	}

	public sealed class BluetoothGatt : Java.Lang.Object
	{
	}

	public class BluetoothGattCharacteristic : Java.Lang.Object
	{
	}

	public class BluetoothGattDescriptor : Java.Lang.Object
	{
	}

	// Only the types are used; values travel as plain ints.
	public enum GattStatus
	{
	}

	public enum ProfileState
	{
	}

	public abstract class BluetoothGattCallback : Java.Lang.Object
	{
		protected BluetoothGattCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual void OnCharacteristicChanged (BluetoothGatt gatt, BluetoothGattCharacteristic characteristic) {}
		public virtual void OnCharacteristicRead (BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status) {}
		public virtual void OnCharacteristicWrite (BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status) {}
		public virtual void OnConnectionStateChange (BluetoothGatt gatt, [GeneratedEnum] GattStatus status, [GeneratedEnum] ProfileState newState) {}
		public virtual void OnDescriptorRead (BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status) {}
		public virtual void OnDescriptorWrite (BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status) {}
		public virtual void OnMtuChanged (BluetoothGatt gatt, int mtu, [GeneratedEnum] GattStatus status) {}
		public virtual void OnPhyRead (BluetoothGatt gatt, [GeneratedEnum] LE.ScanSettingsPhy txPhy, [GeneratedEnum] LE.ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status) {}
		public virtual void OnPhyUpdate (BluetoothGatt gatt, [GeneratedEnum] LE.ScanSettingsPhy txPhy, [GeneratedEnum] LE.ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status) {}
		public virtual void OnReadRemoteRssi (BluetoothGatt gatt, int rssi, [GeneratedEnum] GattStatus status) {}
		public virtual void OnReliableWriteCompleted (BluetoothGatt gatt, [GeneratedEnum] GattStatus status) {}
		public virtual void OnServicesDiscovered (BluetoothGatt gatt, [GeneratedEnum] GattStatus status) {}
	}
}

namespace Android.Bluetooth.LE
{
	public enum ScanSettingsPhy
	{
	}
}
