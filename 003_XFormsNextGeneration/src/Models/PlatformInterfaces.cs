using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using nexus.protocols.ble;

namespace XFormsNextGeneration.Models
{
    /// <summary>What every platform BLE adaptor can do.</summary>
    public interface IBaseBleAdaptor
    {
        void DisconnectGatt();
    }

    /// <summary>
    /// The Android BLE adaptor (built on the Nordic BLE library), got through DependencyService.
    /// Results come back through the events and the handlers passed in.
    /// </summary>
    public interface INordicBleAdaptor : IBaseBleAdaptor
    {
        event EventHandler<DeviceInfoEventArgs> DeviceDiscoveredEvent;
        event EventHandler<DeviceInfoEventArgs> DeviceReadyEvent;
        event EventHandler<DeviceInfoEventArgs> DeviceDisconnectEvent;
        event EventHandler<MtuEventArgs> ConnectionMtuChangeEvent;
        event EventHandler<LogEventArgs> LogEvent;

        bool IsScanning();
        void CancelScan();
        void Scan(EventHandler iScanFinished, int iScanSeconds, string iServiceUuid, int iManufacturerId);
        void ScanSingleDevice(EventHandler iScanFinished, string iDeviceAddress, int iScanSeconds);
        void RemoveAdaptor();
        void ConnectToDevice(DeviceInfo iDevice, int iMtu, List<ServiceAndCharacteristicsParcel> iServicesAndCharacteristics, bool iBond, EventHandler<SuccessEventArgs> iConnectionEvent);
        bool IsConnected();
        Guid ConnectedDevice();
        int MTU();
        List<Guid> DeviceServices();
        void RequestMtu(int iMtu, EventHandler<MtuEventArgs> iConnectionMtuChangeEvent);
        bool NotifyCharacteristic(string iService, string iCharacteristic, EventHandler<CharacteristicReadEventArgs> iDataReceivedEvent, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent);
        bool ClearCharacteristic(string iService, string iCharacteristic, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent);
        bool ReadCharacteristic(string iService, string iCharacteristic, EventHandler<CharacteristicReadEventArgs> iDataReadEvent);
        bool WriteCharacteristic(string iService, string iCharacteristic, byte[] iData, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent);
    }

    /// <summary>The iOS side: hands out the ble.net adapter.</summary>
    public interface IBleAdaptor
    {
        IBluetoothLowEnergyAdapter GetAdaptor();
    }

    /// <summary>Plays 16-bit mono PCM samples.</summary>
    public interface IPlatformSoundPlayer
    {
        void PlaySound(int iSamplingRate, byte[] iPcm16);
    }

    public enum CertificateMimeType
    {
        X509_CA_CERT
    }

    /// <summary>Installs a certificate into the phone's store; true when it was installed.</summary>
    public interface ICertificates
    {
        bool SaveCertificate(CertificateMimeType iMimeType, byte[] iCertificate);
    }

    /// <summary>Asks the user for the runtime permissions each scan mode needs.</summary>
    public interface IAppPermissions
    {
        Task<bool> CheckBluetoothPermissions();
        Task<bool> CheckNfcPermissions();
        Task<bool> CheckCameraPermissions();
    }

    /// <summary>
    /// The phone's Bluetooth switch. It sends the MessagingCenter message "StateChangedOn" (as
    /// IBluetoothStateListener) when Bluetooth has been turned on.
    /// </summary>
    public interface IBluetoothStateListener
    {
        bool IsEnabled { get; }
        void Enable();
    }

    /// <summary>A message the platform sends through MessagingCenter (e.g. the app going to the background).</summary>
    public interface ICrossPlatformMessage
    {
        string Message { get; }
    }
}

namespace XFormsNextGeneration.Interfaces
{
    public interface IToast
    {
        void Show(string iMessage, bool iLong);
    }
}
