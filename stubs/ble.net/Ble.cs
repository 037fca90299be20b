// A stand-in for ble.net (nexus.protocols.ble), written for this project: the adapter surface that
// BLEBase's iOS branch calls. The adapter itself is the phone's, handed out by the platform project.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using nexus.protocols.ble.scan;
using nexus.protocols.ble.scan.advertisement;

namespace nexus.protocols.ble
{
    public enum EnabledDisabledState
    {
        Unknown,
        Enabled,
        Enabling,
        Disabled,
        Disabling
    }

    public static class EnabledDisabledStateExtensions
    {
        public static bool IsDisabledOrDisabling(this EnabledDisabledState state)
        {
            return state == EnabledDisabledState.Disabled || state == EnabledDisabledState.Disabling;
        }
    }

    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting
    }

    public enum ConnectionProgress
    {
        Initialized,
        SearchingForDevice,
        FoundDevice,
        ConnectingToDevice,
        Connected,
        Failed,
        Cancelled
    }

    public enum BleDeviceConnectionResult
    {
        Failed,
        ConnectionEstablished,
        DeviceNotFound,
        Cancelled
    }

    /// <summary>The outcome of a connection attempt; the default value is an unsuccessful one.</summary>
    public struct BlePeripheralConnectionRequest
    {
        public BlePeripheralConnectionRequest(BleDeviceConnectionResult result, IBleGattServerConnection gattServer)
        {
            ConnectionResult = result;
            GattServer = gattServer;
        }

        public BleDeviceConnectionResult ConnectionResult { get; }

        public IBleGattServerConnection GattServer { get; }

        public bool IsSuccessful()
        {
            return ConnectionResult == BleDeviceConnectionResult.ConnectionEstablished && GattServer != null;
        }
    }

    public interface IBleGattServerConnection
    {
        ConnectionState State { get; }
        Task Disconnect();
        Task<IEnumerable<Guid>> ListAllServices();
        IDisposable NotifyCharacteristicValue(Guid service, Guid characteristic, Action<byte[]> onValue);
        Task<byte[]> ReadCharacteristicValue(Guid service, Guid characteristic);
        Task<byte[]> WriteCharacteristicValue(Guid service, Guid characteristic, byte[] value);
    }

    public interface IBluetoothLowEnergyAdapter
    {
        bool AdapterCanBeEnabled { get; }
        EnabledDisabledState CurrentState { get; }
        Task<bool> EnableAdapter();
        Task ScanForBroadcasts(ScanSettings settings, Action<IBlePeripheral> advertisementDiscovered, CancellationToken ct);
        Task<BlePeripheralConnectionRequest> ConnectToDevice(IBlePeripheral device, CancellationToken ct, IProgress<ConnectionProgress> progress);
    }
}

namespace nexus.protocols.ble.scan
{
    public enum ScanMode
    {
        LowPower,
        Balanced,
        LowLatency
    }

    /// <summary>What a scan lets through: advertised services and a manufacturer's company id.</summary>
    public class ScanFilter
    {
        public List<Guid> AdvertisedServiceIsInList { get; } = new List<Guid>();

        public ushort? AdvertisedManufacturerCompanyId { get; private set; }

        public ScanFilter AddAdvertisedService(Guid service)
        {
            AdvertisedServiceIsInList.Add(service);
            return this;
        }

        public ScanFilter SetAdvertisedManufacturerCompanyId(ushort companyId)
        {
            AdvertisedManufacturerCompanyId = companyId;
            return this;
        }
    }

    public class ScanSettings
    {
        public ScanMode Mode { get; set; }
        public ScanFilter Filter { get; set; }
        public bool IgnoreRepeatBroadcasts { get; set; }
    }

    public interface IBlePeripheral
    {
        Guid DeviceId { get; }
        int Rssi { get; }
        IBleAdvertisement Advertisement { get; }
    }
}

namespace nexus.protocols.ble.scan.advertisement
{
    public class BleManufacturerSpecificData
    {
        public ushort? CompanyId { get; set; }
        public byte[] Data { get; set; }
    }

    public interface IBleAdvertisement
    {
        string DeviceName { get; }
        IEnumerable<BleManufacturerSpecificData> ManufacturerSpecificData { get; }
        IEnumerable<Guid> Services { get; }
    }
}
