using System;

namespace XFormsNextGeneration.Models
{
    /// <summary>The outcome of a BLE step (connect, commissioning, firmware transfer) for a device.</summary>
    public class SuccessEventArgs : EventArgs
    {
        /// <summary>Statuses of gateway commissioning failures that carry no GATT status.</summary>
        public const int FAILURE_MESSAGE_SENDING = -2;
        public const int INVALID_HIERARCHY = -3;
        public const int INVALID_CONFIGURATION_CRC = -4;

        public SuccessEventArgs(DeviceInfo iDevice, bool iSuccess, int iStatus = 0, string iMessage = "")
        {
            Device = iDevice;
            Success = iSuccess;
            Status = iStatus;
            Reason = iMessage;
        }

        public DeviceInfo Device { get; }
        public bool Success { get; }
        /// <summary>GATT status or CommunicationsErrorCodes value; 0 when nothing went wrong.</summary>
        public int Status { get; }
        /// <summary>Why the step ended as it did.</summary>
        public string Reason { get; }
    }

    /// <summary>The MTU granted (or refused) by a connected device.</summary>
    public class MtuEventArgs : EventArgs
    {
        public MtuEventArgs(int iMtu, bool iSuccess, int iError = 0)
        {
            MTU = iMtu;
            Success = iSuccess;
            Error = iError;
        }

        public int MTU { get; }
        public bool Success { get; }
        /// <summary>The GATT status of a refused request.</summary>
        public int Error { get; }
    }

    /// <summary>The outcome of a write to (or a notification set on) a characteristic.</summary>
    public class CharacteristicWriteEventArgs : EventArgs
    {
        public CharacteristicWriteEventArgs(Guid iDeviceId, Guid iCharacteristic, bool iSuccess, int iNumberOfBytesWritten = 0, int iStatus = 0, string iMessage = "")
        {
            DeviceId = iDeviceId;
            Characteristic = iCharacteristic;
            Success = iSuccess;
            NumberOfBytesWritten = iNumberOfBytesWritten;
            Status = iStatus;
            Message = iMessage;
        }

        public Guid DeviceId { get; }
        public Guid Characteristic { get; }
        public bool Success { get; }
        public int NumberOfBytesWritten { get; }
        public int Status { get; }
        public string Message { get; }
    }

    /// <summary>Data read from (or notified by) a characteristic; a non-zero status is a failed read.</summary>
    public class CharacteristicReadEventArgs : EventArgs
    {
        public CharacteristicReadEventArgs(Guid iDeviceId, Guid iCharacteristic, byte[] iData, int iStatus = 0, string iMessage = "")
        {
            DeviceId = iDeviceId;
            Characteristic = iCharacteristic;
            Data = iData;
            Status = iStatus;
            Message = iMessage;
        }

        public Guid DeviceId { get; }
        public Guid Characteristic { get; }
        public byte[] Data { get; }
        public int Status { get; }
        public string Message { get; }
        public bool Success => Status == 0;
    }

    /// <summary>Progress of a long transfer: a text and a value (a fraction, or seconds remaining).</summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(string iProgressMessage, double iProgressValue)
        {
            ProgressMessage = iProgressMessage;
            ProgressValue = iProgressValue;
        }

        public string ProgressMessage { get; }
        public double ProgressValue { get; }
    }

    /// <summary>What a Bluetooth progress message tells beyond its text.</summary>
    public enum BluetoothProgressData
    {
        NoInformation,
        IndeterminateCommissioningSuccess
    }

    /// <summary>Error codes the app reports as a status where no GATT status applies.</summary>
    public enum CommunicationsErrorCodes
    {
        E_FAIL = unchecked((int)0x80004005),
        UnknownError = 1,
        CommunicationError = 2,
        TimeoutError = 3,
        PlatformError = 4
    }

    /// <summary>The characteristic properties a connection asks for, as Android's GATT defines them.</summary>
    [Flags]
    public enum CharacteristicProperties
    {
        Read = 0x02,
        WriteNoResponse = 0x04,
        Write = 0x08,
        Notify = 0x10
    }
}

namespace Nordic_Ble
{
    /// <summary>GATT statuses reported by the Nordic adaptor when a request fails.</summary>
    public static class Nordic_Ble_ErrorStatusEvent_Reason
    {
        public const int GATT_ERROR = 133;
        public const int UNKNOWN_ERROR = 257;
    }
}
