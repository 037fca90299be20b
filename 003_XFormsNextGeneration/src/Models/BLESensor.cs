/*
 * Drives one IMx-1 Bluetooth LE sensor through connection, identity read-out, commissioning or
 * decommissioning, firmware download (FOTA) and mode switching, using the characteristic read and
 * write calls inherited from BLEBase. Almost every step is chained through callbacks: each write
 * or read names the handler that runs next. A commissioning run, for example, goes
 * WriteCustomData, MTU request, SendCommissioningData, Configuration2 write, DataWrittenEvent, MTU
 * lowering, Com Data Stream read, mode command, and finally RaiseCommissionCompletionEvent. The
 * steps share CurrentProcess, ConnectionState, the caller's completion handler kept in
 * _commissioningDataWrittenEvent, and the packet-sending fields. Connect must succeed first.
 * DeviceReady then starts ReadSensorSetup, which reads name, model, revisions and Configuration2
 * in turn and reports the connection outcome once. The ILV and NBV variants pick different frame
 * formats, transfer paths and mode commands.
 */
#region Using Directives

using SensorAdvert = XFormsNextGeneration.Models.SensorAdvert;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using NextGenerationDataService;
using NextGenerationDataService.Utils;
using NextGenerationDataService.Gateway;
using Xamarin.Forms;
using Phase1;
using XFormsNextGeneration.Views;
#endregion

namespace XFormsNextGeneration.Models
{
    public class BLESensor : BLEBase
    {
        #region Constants
        public const string DEVICE_NAME_SENSOR = "Brareto Collect IMx-1 Sensor";

        public const string CALNORA_SIG_ID = "C4BD6A";
        /// <summary>
        /// Scan lengths in seconds: the Nordic (Android) path uses 30 for a general scan and 10
        /// when looking for one sensor by id; the iOS paths below pass a literal 20 instead.
        /// </summary>
        public const int SENSOR_SCAN_TIME_SECONDS = 30;
        public const int SINGLE_SENSOR_SCAN_TIME_SECONDS = 10;

        /// <summary>
        /// 255 marks "no battery reading known". The constructor starts BatteryLevel at this value,
        /// ProcessConnection falls back to it when the advert carries no level, and
        /// BatteryLevelAvailable compares against it.
        /// </summary>
        public const byte BATTERY_LEVEL_NO_VALUE = 255;

        private const string BLE_GUID_TEMPLATE = "-0000-1000-8000-00805f9b34fb";

        /// <summary>
        /// Standard Bluetooth SIG services and characteristics written out in full 128-bit
        /// base-UUID form. Connect registers the Generic Access and Device Information entries, and
        /// the read chain started by ReadSensorSetup walks through them one at a time.
        /// </summary>
        private const string GENERIC_SERVICE = "00001801-0000-1000-8000-00805f9b34fb";
        private const string CHARACTERISTIC_FOR_SERVICE_CHANGED = "00002a05-0000-1000-8000-00805f9b34fb";

        private const string SERVICE_FOR_GENERIC_ACCESS = "00001800-0000-1000-8000-00805f9b34fb";
        private const string CHARACTERISTIC_FOR_DEVICE_NAME = "00002a00-0000-1000-8000-00805f9b34fb";
        private const string CHARACTERISTIC_FOR_PPCP = "00002a04-0000-1000-8000-00805f9b34fb";

        private const string SERVICE_FOR_DEVICE_INFORMATION = "0000180a-0000-1000-8000-00805f9b34fb";
        private const string CHARACTERISTIC_FOR_SYSTEM_ID = "00002a23-0000-1000-8000-00805f9b34fb";
        private const string CHARACTERISTIC_FOR_MODEL_NUMBER_STRING = "00002a24-0000-1000-8000-00805f9b34fb";
        private const string CHARACTERISTIC_FOR_SERIAL_NUMBER_STRING = "00002a25-0000-1000-8000-00805f9b34fb";
        private const string CHARACTERISTIC_FOR_FIRMWARE_REV_STRING = "00002a26-0000-1000-8000-00805f9b34fb";
        private const string CHARACTERISTIC_FOR_HARDWARE_REV_STRING = "00002a27-0000-1000-8000-00805f9b34fb";
        private const string CHARACTERISTIC_FOR_SOFTWARE_REV_STRING = "00002a28-0000-1000-8000-00805f9b34fb";
        private const string CHARACTERISTIC_FOR_IEEE_REG = "00002a2a-0000-1000-8000-00805f9b34fb";

        /// <summary>
        /// Vendor service carrying the command, configuration, status, result and packet
        /// characteristics below; the entries differ only in the last digit of their first group.
        /// It is public, unlike the characteristic ids.
        /// </summary>
        public const string UUID_NGCSP1_SERVICE = "454b5310-7856-3412-efcd-ab9078563412";
        /// <summary>
        /// Takes single-byte commands such as factory reset, flight mode, mesh or IoT on. Reading
        /// it back returns the last command; ReadAfterFactoryResetEvent expects two bytes with the
        /// command in the second.
        /// </summary>
        private const string UUID_NGCSP1_COMMAND_CHARACTERISTIC = "454b5311-7856-3412-efcd-ab9078563412";
        /// <summary>
        /// Holds the framed Configuration2 value: control byte, payload length, an optional extra
        /// byte, then the protobuf payload. CommissioningV1SendAsync writes it and
        /// ConfigurationReceivedCallback reads it during connection.
        /// </summary>
        private const string UUID_NGCSP1_CONFIGURATION2_CHARACTERISTIC = "454b5312-7856-3412-efcd-ab9078563412";
        private const string UUID_NGCSP1_CONFIGURATION_CHARACTERISTIC = "454b5313-7856-3412-efcd-ab9078563412";
        private const string UUID_NGCSP1_STATUS_CHARACTERISTIC = "454b5314-7856-3412-efcd-ab9078563412";
        private const string UUID_NGCSP1_STATUS2_CHARACTERISTIC = "454b5315-7856-3412-efcd-ab9078563412";
        /// <summary>
        /// Returns a one-byte result after a Configuration2 write; ComDataStreamReceivedCallback
        /// casts that byte to the ComDataStream enum.
        /// </summary>
        private const string UUID_NGCSP1_COM_DATA_STREAM_CHARACTERISTIC = "454b5316-7856-3412-efcd-ab9078563412";
        private const string UUID_NGCSP1_FWUPDATE_COMMAND_CHARACTERISTIC = "454b5317-7856-3412-efcd-ab9078563412";
        /// <summary>
        /// Carries the 128-byte packets of SendDataFragment, used for NB commissioning and for
        /// firmware. Reading it back after each write returns the sequence number the sensor
        /// accepted.
        /// </summary>
        private const string UUID_NGCSP1_COMMISSIONING_DATA_CHARACTERISTIC = "454b5318-7856-3412-efcd-ab9078563412";

        /// <summary>
        /// SensorSupportsFota requires the advertised firmware version to be at least this. The
        /// comparison is numeric per component, so 1.10 passes and 1.1 does not.
        /// </summary>
        private const string FOTA_MIN_VERSION = "1.2";

        /// <summary>
        /// First byte of every framed Configuration2 value. InterpretCommissioningData rejects any
        /// read that does not start with it.
        /// </summary>
        private const byte CONFIG2_CONTROL_BYTE = 0x0A;
        /// <summary>
        /// When the payload is longer than 127 bytes, an extra 0x01 is inserted as the third header
        /// byte, and the reader drops that byte. For example, a 130-byte payload gets the header 0A
        /// 82 01.
        /// </summary>
        private const byte PAYLOAD_THIRD_BYTE_REQUIRED_IN_HEADER = 0x7F; //127
        private const byte NOT_DEFINED = 0x00;
        /// <summary>
        /// Single-byte command codes, each written alone to the command characteristic by
        /// DecommissionSensor, SetIntoMode or ProcessConnection.
        /// </summary>
        private const byte FACTORY_RESET = 0x51;
        private const byte GOTO_FLIGHT_MODE = 0x52;
        internal const byte START_MESH = 0x53;
        private const byte LEAVE_MESH = 0x50;
        private const byte LEAVE_FLIGHT_MODE = 0x54;
        private const byte LEAVE_CIoT = 0x60;
        private const byte CIoT_ON = 0x61;

        /// <summary>
        /// A granted MTU below MINIMUM_MTU is only logged. REQUIRED_SENSOR_MTU is requested before
        /// commissioning and before FOTA. LOWER_MTU_FOR_READING is requested after a Configuration2
        /// write and before reading the result.
        /// </summary>
        private const int MINIMUM_MTU = 100;
        protected const int REQUIRED_SENSOR_MTU = 247;
        private const int LOWER_MTU_FOR_READING = 30;

        private const int CONNECTION_TIMEOUT_MS = 30000;
        /// <summary>
        /// Arms the commission timer, but only on the path where WriteCustomData must first request
        /// an MTU. When it elapses, the process ends with TimeoutError.
        /// </summary>
        private const int OVERALL_COMMISSION_TIMEOUT_MS = 30000;
        private const int GENERAL_FOTA_TIMEOUT_MS = 30000;
        /// <summary>
        /// Blocking pause on the callback thread after the first packet is written, before its
        /// read-back.
        /// </summary>
        private const int FOTA_FIRST_PACKET_DELAY_MS = 2000;
        /// <summary>
        /// Bounds the whole identity read-out started by ReadSensorSetup; if ProcessConnection has
        /// not stopped the timer by then, the connection is reported as failed.
        /// </summary>
        private const int SENSOR_READ_TIMEOUT_MS = 10000;
        /// <summary>
        /// Number of one-second waits FinishPacketDownload makes after the last firmware packet,
        /// each one reported as a tenth of the progress.
        /// </summary>
        private const int FOTA_LAST_PACKET_DELAY_S = 10;
        private const int FOTA_LAST_PACKET_DELAY_MS = 10000;
        /// <summary>
        /// A packet is written at most five times in total, counting the first attempt. The
        /// time-remaining estimate starts only once the progress count reaches 10 packets.
        /// </summary>
        private const int PACKET_SEND_ATTEMPTS = 5;
        private const int PACKET_REMAINING_ESTIMATE_DELAY_PACKETS = 10;
        #endregion // Constants

        #region Enumerations
        /// <summary>
        /// NotAttempted is the initial value of a new instance. Connect sets Connecting,
        /// Sensor_ConnectionEvent sets Connected or Disconnected, and Disconnect sets
        /// Disconnecting. Disconnect refuses to act in NotAttempted, Disconnected and (outside
        /// factory reset) Connecting.
        /// </summary>
        public enum SensorConnectionState
        {
            NotAttempted,
            Connecting,
            Connected,
            Disconnecting,
            Disconnected
        }

        /// <summary>
        /// SetIntoMode accepts FlightMode and MeshMode for ILV sensors, and FlightMode and IoT_On
        /// for NBV sensors; any other pairing returns false without writing.
        /// </summary>
        public enum SensorModes
        {
            FlightMode,
            MeshMode,
            IoT_On
        }

        /// <summary>
        /// Names the multi-step operation in progress. Many callbacks branch on it, and completion
        /// paths set it back to Idle.
        /// </summary>
        public enum SensorProcessState
        {
            Idle,
            Commissioning,
            Decommissioning,
            ReturningToMode,
            FOTA
        }

        /// <summary>
        /// Cast straight from the single byte the sensor returns, so byte values 0 to 4 map in
        /// declared order. Only Configuration2UpdateOK (4) counts as success; a byte above 4 gives
        /// an unnamed value and therefore fails.
        /// </summary>
        public enum ComDataStream
        {
            Default,
            BluetoothCommunicationFailed,
            CRC32Failed,
            ConfigurationUpdateOK,
            Configuration2UpdateOK
        }
        #endregion // Enumerations

        #region Variables & Properties
        private SensorProcessState _state;
        private SensorConnectionState _connectionState;
        /// <summary>
        /// Caller's handler for the connection outcome. InvokeDeviceConnectionResultEvent calls it
        /// at most once per Connect, because Connect clears _connectionEventInvoked.
        /// </summary>
        private EventHandler<SuccessEventArgs> _deviceConnectionResultEvent;
        private bool _connectionEventInvoked = false;
        /// <summary>
        /// Caller's handler for the final result of commissioning, decommissioning, factory reset
        /// or FOTA. RaiseCommissionCompletionEvent invokes it and then clears it, so any later
        /// completion in the same run reaches nobody.
        /// </summary>
        private EventHandler<SuccessEventArgs> _commissioningDataWrittenEvent;
        /// <summary>
        /// Set once a mode or configuration command has been accepted. After that,
        /// RestoreSensorMode and RestoreCurrentSensorMode send no mode command and, at most,
        /// disconnect.
        /// </summary>
        private bool _modeHasChanged;
        private TaskCompletionSource<bool> _connectCompletion;
        /// <summary>
        /// Starts from the advert in ReadSensorSetup and is replaced by the software revision when
        /// that is read. DecommissioningViaFactoryReset passes it to the variant check.
        /// </summary>
        private Version _firmwareVersion;

        public SensorProcessState CurrentProcess
        {
            get { return _state; }
            set
            {
                // Writes only on an actual change, so the debug stream shows each transition once,
                // for example "Idle -> Commissioning".
                if (_state != value)
                {
                    DebugInformation = string.Format("Changed Process State: {0} -> {1}", _state, value);
                    _state = value;
                }
            }
        }

        public SensorConnectionState ConnectionState
        {
            get { return _connectionState; }
            set
            {
                // Same change-only rule as CurrentProcess; repeated assignments of the same state
                // leave no log entry.
                if (_connectionState != value)
                {
                    DebugInformation = string.Format("Changed Connection State: {0} -> {1}", _connectionState, value);
                    _connectionState = value;
                }
            }
        }

        public byte BatteryLevel { get; private set; }

        public bool BatteryLevelAvailable => BatteryLevel != BATTERY_LEVEL_NO_VALUE;

        /// <summary>
        /// Set in Connect from the advert subtype. A subtype other than V1 or V2_NB_IoT leaves the
        /// value from the previous connection.
        /// </summary>
        public IMx1SensorTypes SensorVariant { get; private set; }

        public ComDataStream BleHealth { get; private set; }
        /// <summary>
        /// Filled only by InterpretCommissioningData after a successful parse (for ILV, only when
        /// the CRC also matches) and cleared by Connect. DeviceUUID, ValidateSensor and
        /// DecommissionSensorBeforeFota read it, so it is null until a Configuration2 read
        /// succeeds.
        /// </summary>
        public Configuration2 LastReadConfiguration { get; private set; } // Do not change values of this configuration!!
        /// <summary>
        /// Location passed to WriteCustomData; a null argument becomes an empty location. During
        /// ILV commissioning its Config2 is the frame actually written, and it may be patched when
        /// the node type changes.
        /// </summary>
        NGSensorLocation _sensorLocation;
        /// <summary>
        /// Frame built from the commissioning data last sent; ReadAfterWriteEventHandler compares
        /// the read-back against it. SendCommissioningData clears it before each send.
        /// </summary>
        Configuration2 _sentConfiguration;
        #endregion // Variables & Properties

        #region Life Cycle
        /// <summary>
        /// Subscribes the sensor's handlers to the base events once, for the object's lifetime. The
        /// same instance is reused across Connect calls, which is why Connect resets its
        /// per-session fields.
        /// </summary>
        public BLESensor(DebugLog iLogDelegate) : base(iLogDelegate)
        {
            ConnectionEvent += Sensor_ConnectionEvent;
            DeviceReadyEvent += Sensor_DeviceReadyEvent;
            DeviceMtuSetEvent += Sensor_DeviceMtuSetEvent;
            DeviceDisconnectedEvent += Sensor_DisconnectedEvent;
            // No battery reading is known until ProcessConnection reads an advert.
            BatteryLevel = BATTERY_LEVEL_NO_VALUE;
        }
        #endregion // Life Cycle

        #region Scanning
        public override async Task ScanForDevices()
        {
            // Results arrive through the base discovery events, not the returned task. The Nordic
            // path filters by company identifier; the iOS path passes no filter.
            if (UsingNordicBle)
                await DoAndroidScanForDevices(string.Empty, SENSOR_SCAN_TIME_SECONDS, CALNORA_COMPANY_IDENTIFIER_CODE);
            else
                await DoIosScanForDevices(null, 20, 0);
        }
        public override async Task ScanForDevice(String iUID)
        {
            if (UsingNordicBle)
                await DoAndroidScanForDevice(iUID, SINGLE_SENSOR_SCAN_TIME_SECONDS);
            else
                await DoIosScanForDevice(iUID, 20, 0);
        }
        #endregion // Scanning

        #region Connection and Disconnection
        /// <summary>
        /// Set by Disconnect so that Sensor_DisconnectedEvent can tell a requested disconnect from
        /// one the link caused. Connect clears it.
        /// </summary>
        private bool _requestedDisconnect = false;
        private CancellationTokenSource _disconnectionCancellationSource;
        /// <summary>
        /// Returns false only when there is no adapter; otherwise it returns true as soon as the
        /// connection starts. The real outcome reaches iDeviceConnectionResultEvent later: success
        /// from ProcessConnection, failure from a read callback, a disconnect or the read timer.
        /// The handler must not be null, since GetInvocationList is called on it.
        /// </summary>
        public async Task<bool> Connect(DeviceInfo iDevice, EventHandler<SuccessEventArgs> iDeviceConnectionResultEvent)
        {
            if (!HasAdaptor)
            {
                ProgressInformation = Resources.BLE_NOT_AVAILABLE;
                return false;
            }

            DeviceID = iDevice.DeviceId;
            // The advert is cast to SensorAdvertBase without a check, so Connect needs a sensor
            // advert.
            switch (((SensorAdvertBase)iDevice.Advert).SensorType)
            {
                case SensorAdvertBase.SensorSubType.V1:
                    SensorVariant = IMx1SensorTypes.ILV;
                    break;
                case SensorAdvertBase.SensorSubType.V2_NB_IoT:
                    SensorVariant = IMx1SensorTypes.NBV;
                    break;
            }
            // Clears per-session flags so that a previous sensor's mode changes, configuration or
            // delivered result do not carry into this connection.
            _requestedDisconnect = false;
            _modeHasChanged = false;
            LastReadConfiguration = null;
            DebugAndLog($"iDeviceConnectionResultEvent InvocationList has {iDeviceConnectionResultEvent.GetInvocationList().Length} entries");

            _deviceConnectionResultEvent = iDeviceConnectionResultEvent;
            _connectionEventInvoked = false;

            // Describes for the base class which services and characteristics to discover and with
            // which properties: Generic Access (name, PPCP), Device Information (model, firmware,
            // hardware, software revision) and the vendor service.
            ServiceAndCharacteristicsParcel serviceAndCharacteristicsParcelForGenericAccess = new ServiceAndCharacteristicsParcel(new Guid(SERVICE_FOR_GENERIC_ACCESS));
            serviceAndCharacteristicsParcelForGenericAccess.AddCharacteristic(new Guid(CHARACTERISTIC_FOR_DEVICE_NAME), CharacteristicProperties.Read);
            serviceAndCharacteristicsParcelForGenericAccess.AddCharacteristic(new Guid(CHARACTERISTIC_FOR_PPCP), CharacteristicProperties.Read);

            ServiceAndCharacteristicsParcel serviceAndCharacteristicsParcelForDeviceInformation = new ServiceAndCharacteristicsParcel(new Guid(SERVICE_FOR_DEVICE_INFORMATION));
            serviceAndCharacteristicsParcelForDeviceInformation.AddCharacteristic(new Guid(CHARACTERISTIC_FOR_MODEL_NUMBER_STRING), CharacteristicProperties.Read);
            serviceAndCharacteristicsParcelForDeviceInformation.AddCharacteristic(new Guid(CHARACTERISTIC_FOR_FIRMWARE_REV_STRING), CharacteristicProperties.Read);
            serviceAndCharacteristicsParcelForDeviceInformation.AddCharacteristic(new Guid(CHARACTERISTIC_FOR_HARDWARE_REV_STRING), CharacteristicProperties.Read);
            serviceAndCharacteristicsParcelForDeviceInformation.AddCharacteristic(new Guid(CHARACTERISTIC_FOR_SOFTWARE_REV_STRING), CharacteristicProperties.Read);

            ServiceAndCharacteristicsParcel serviceAndCharacteristicsParcelForUuidMonitorService = new ServiceAndCharacteristicsParcel(new Guid(UUID_NGCSP1_SERVICE));
            // Command and both configuration characteristics are read and written without
            // response; status and result streams are read-only; the packet characteristic is
            // registered write-only, although the packet code also reads it back.
            serviceAndCharacteristicsParcelForUuidMonitorService.AddCharacteristic(new Guid(UUID_NGCSP1_COMMAND_CHARACTERISTIC), CharacteristicProperties.Read | CharacteristicProperties.WriteNoResponse);
            serviceAndCharacteristicsParcelForUuidMonitorService.AddCharacteristic(new Guid(UUID_NGCSP1_CONFIGURATION2_CHARACTERISTIC), CharacteristicProperties.Read | CharacteristicProperties.WriteNoResponse);
            serviceAndCharacteristicsParcelForUuidMonitorService.AddCharacteristic(new Guid(UUID_NGCSP1_CONFIGURATION_CHARACTERISTIC), CharacteristicProperties.Read | CharacteristicProperties.WriteNoResponse);
            serviceAndCharacteristicsParcelForUuidMonitorService.AddCharacteristic(new Guid(UUID_NGCSP1_STATUS_CHARACTERISTIC), CharacteristicProperties.Read);
            serviceAndCharacteristicsParcelForUuidMonitorService.AddCharacteristic(new Guid(UUID_NGCSP1_STATUS2_CHARACTERISTIC), CharacteristicProperties.Read);
            serviceAndCharacteristicsParcelForUuidMonitorService.AddCharacteristic(new Guid(UUID_NGCSP1_COM_DATA_STREAM_CHARACTERISTIC), CharacteristicProperties.Read);
            serviceAndCharacteristicsParcelForUuidMonitorService.AddCharacteristic(new Guid(UUID_NGCSP1_COMMISSIONING_DATA_CHARACTERISTIC), CharacteristicProperties.WriteNoResponse);

            List<ServiceAndCharacteristicsParcel> servicesAndCharacteristics = new List<ServiceAndCharacteristicsParcel>
            {
                serviceAndCharacteristicsParcelForGenericAccess,
                serviceAndCharacteristicsParcelForDeviceInformation,
                serviceAndCharacteristicsParcelForUuidMonitorService
            };

            // A fresh completion source for each attempt. Setting Connecting here is what makes
            // Disconnect refuse to tear down a connection still being set up.
            _connectCompletion = new TaskCompletionSource<bool>();
            ConnectionState = SensorConnectionState.Connecting;
            CurrentProcess = SensorProcessState.Idle;

            // When a previous session's disconnect is still pending, this blocks synchronously on
            // Task.Result until Sensor_DisconnectedEvent or the 5 s fallback in Disconnect
            // resolves it. The gate is then cleared so the next Disconnect creates a new one.
            if (Globals.LastCommunicationSessionClosed != null)
                _ = Globals.LastCommunicationSessionClosed.Task.Result;
            Globals.LastCommunicationSessionClosed = null;
            await ConnectToDevice(iDevice, servicesAndCharacteristics, 0, false);
            return true;
        }

        /// <summary>
        /// Returns false when there is nothing to disconnect, or while Connecting (except during
        /// factory-reset decommissioning). The factory-reset path calls the base directly and keeps
        /// CurrentProcess at Decommissioning, which the after-reset handlers rely on.
        /// </summary>
        public override async Task<bool> Disconnect()
        {
            //will be checked for special cases connection/disconnection, connecting sensors are not allowed to disconnect
            if (ConnectionState == SensorConnectionState.Disconnected || ConnectionState == SensorConnectionState.NotAttempted)
                return false;

            // Must be set before the base disconnect so that Sensor_DisconnectedEvent treats the
            // resulting event as requested.
            _requestedDisconnect = true;
            if (DecommissioningViaFactoryReset())// no BLE commands there only sent before disconnect
                return await base.Disconnect();
            else if (ConnectionState != SensorConnectionState.Connecting)
            {
                ConnectionState = SensorConnectionState.Disconnecting;
                CurrentProcess = SensorProcessState.Idle;
                // Only the first disconnect of a session creates the session-closed gate that the
                // next Connect waits on. A background task resolves it with false after 5 s, so
                // the next Connect waits at most about that long when no disconnect event arrives.
                if (Globals.LastCommunicationSessionClosed == null)
                {
                    Globals.LastCommunicationSessionClosed = new TaskCompletionSource<bool>();
                    _disconnectionCancellationSource = new CancellationTokenSource();
                    Task.Run(async () =>
                    {
                        await Task.Delay(TimeSpan.FromMilliseconds(5000), _disconnectionCancellationSource.Token);
                        Globals.LastCommunicationSessionClosed.SetResult(false); //So, we don't have to wait for 30 seconds after unexpected disconnect
                        _disconnectionCancellationSource?.Dispose();
                    });
                }
                return await base.Disconnect();
            }
            return false;
        }
        #endregion // Connection and Disconnection

        #region Configuring and Commissioning

        // Scanned => Commissioned (if Offline Commissioning).
        // Scanned => Commissioned (Flight Mode).
        // Scanned => Commissioned (Mesh Mode) => Flight Mode.
        // Scanned => Commissioned (Mesh Mode) => Decommissioned (Mesh Mode) => Flight Mode.
        public async Task<bool> WriteCustomData(EventHandler<SuccessEventArgs> iCommissioningDataWrittenEvent,
            EventHandler<ProgressEventArgs> iProgressEvent,
            NGSensorLocation iSensorLocation,
            bool iCommissioning = true)
        {
            // Stored first so that every later step, including the MTU and factory-reset branches,
            // reports to this handler. The return value only says whether the first step started;
            // the final outcome comes through the handler.
            _commissioningDataWrittenEvent = iCommissioningDataWrittenEvent;
            if (!IsConnected)
            {
                DebugInformation = "Cannot commission: sensor not connected";
                iCommissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, false, (int)CommunicationsErrorCodes.E_FAIL, DebugInformation));
                return false;
            }

            DebugInformation = "WriteCustomData";
            _triedToReconnect = false;
            // Must come before DecommissioningViaFactoryReset, which reads CurrentProcess.
            // iCommissioning false means decommissioning.
            CurrentProcess = iCommissioning ? SensorProcessState.Commissioning : SensorProcessState.Decommissioning;
            _sensorLocation = iSensorLocation ?? new NGSensorLocation(null, 0, string.Empty);
            // Commissioning reports packet progress only, so any time-remaining handler left over
            // from a FOTA run is dropped.
            _packetProgressEvent = iProgressEvent;
            _packetTimeRemainingEvent = null;

            if (DecommissioningViaFactoryReset())
                return await DecommissionSensor();

            // Until the MTU is granted, the 247-byte request is made and the 30 s commission timer
            // is armed. MtuChangeEventHandler then continues with SendCommissioningData, and the
            // return value is true even though nothing has been written yet.
            if (!MtuGranted)
            {
                StartCommissionTimer(OVERALL_COMMISSION_TIMEOUT_MS);
                DebugInformation = $"RequestMtu: {REQUIRED_SENSOR_MTU}";
                RequestMtu(REQUIRED_SENSOR_MTU, MtuChangeEventHandler);
                return true;
            }

            return await SendCommissioningData(iCommissioningDataWrittenEvent);
        }

        /// <summary>
        /// True only while decommissioning and when the sensor variant's
        /// CanBeDecommissionedWithFactoryReset accepts _firmwareVersion. WriteCustomData,
        /// Disconnect and Sensor_DisconnectedEvent all branch on this result.
        /// </summary>
        bool DecommissioningViaFactoryReset()
        {
            return CurrentProcess == SensorProcessState.Decommissioning &&
                SensorVariant.CanBeDecommissionedWithFactoryReset(_firmwareVersion);
        }

        /// <summary>
        /// Writes the one-byte factory reset command, and FactoryResetEvent continues. Setting
        /// _modeHasChanged first stops any later mode restore from undoing the reset.
        /// </summary>
        private async Task<bool> DecommissionSensor()
        {
            ProgressInformation = $"Sending factory reset command to device {_device.ShortId}";
            _modeHasChanged = true; // Device will definitely not be in the mode we leave it in
            byte[] buffer = new byte[] { FACTORY_RESET };
            return await WriteCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMAND_CHARACTERISTIC,
                buffer, FactoryResetEvent);
        }

        /// <summary>
        /// After the reset is written, ILV sensors are read back to confirm. NBV sensors go
        /// straight to SetNBDeviceIntoIoTMode, which, because the process is Decommissioning, sends
        /// the flight-mode command. A failed write is passed on with status 0.
        /// </summary>
        private void FactoryResetEvent(object sender, CharacteristicWriteEventArgs e)
        {
            if (e.Success)
            {
                switch (SensorVariant)
                {
                    case IMx1SensorTypes.ILV:
                        // Can read back the FACTORY_RESET command but can't read BODY_BYTE
                        DebugAndLog("Factory reset command has been sent - reading back to confirm");
                        ReadCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMAND_CHARACTERISTIC, ReadAfterFactoryResetEvent);
                        break;
                    case IMx1SensorTypes.NBV:
                        SetNBDeviceIntoIoTMode();
                        break;
                    default:
                        _commissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device,
                            false, 0x06, string.Format("Unknown sensor type in factory reset: {0}", 
                                SensorVariant)));
                        break;
                }
            }
            else
                _commissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, e.Success, 0, ""));
        }

        /// <summary>
        /// Confirms the reset only when the read returns exactly two bytes with FACTORY_RESET
        /// second, such as {xx, 0x51}. The one-shot disconnect handler is attached before
        /// Disconnect is called so that it cannot miss the event.
        /// </summary>
        private void ReadAfterFactoryResetEvent(object sender, CharacteristicReadEventArgs e)
        {
            if (e.Success)
            {
                if (e.Data.Length == 2 && e.Data[1] == FACTORY_RESET)
                {
                    // Commissioned or not, the sensor should disconnect and re-advertise its FDN
                    _scanningRetried = false; //So after the next factory reset, device can be detected again
                    DebugAndLog("Factory reset command has been sent - disconnecting from sensor");
                    DeviceDisconnectedEvent += DeviceDisconnectedEventAfterFactoryReset;
                    Disconnect();
                }
                else
                    _commissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device,
                        false, 0, "Wrong data length reading command characteristic"));
            }
            else
                _commissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, e.Success, 0, ""));
        }

        /// <summary>
        /// Detaches itself so it runs once. Sensor_DisconnectedEvent returns early on this path, so
        /// CurrentProcess is still Decommissioning when the discovery handler checks it. A scan for
        /// the same short id then looks for the reset sensor.
        /// </summary>
        private void DeviceDisconnectedEventAfterFactoryReset(object sender, DeviceInfoEventArgs e)
        {
            DeviceDisconnectedEvent -= DeviceDisconnectedEventAfterFactoryReset;
            ProgressInformation = "Sensor [" + e.Device.ShortId + "] disconnected after factory reset";
            ConnectionState = SensorConnectionState.Disconnected;
            DeviceDiscoveredEvent += DeviceDiscoveredEventAfterFactoryReset;
            ScanningFinished += ScanningFinishedAfterFactoryReset;
            ScanForDevice(_device.ShortId); //Make sure previous connection has completely closed before scanning for a device
        }

        /// <summary>
        /// Takes the first advert that arrives while still decommissioning, not already connecting,
        /// and with virtual ID 0. It then detaches, cancels the scan and reconnects with
        /// ConnectionAfterFactoryReset as the result handler. _scanningAfterFactoryReset stays true
        /// only while adverts are being seen that do not match.
        /// </summary>
        private void DeviceDiscoveredEventAfterFactoryReset(object sender, DeviceDiscoveredEventArgs e)
        {
            _scanningAfterFactoryReset = true;
            DeviceInfo device = e.Peripheral;

            /* This must be used for iOS */
            device.Advert = DefaultAdvert(device);

            SensorAdvert advert = device.Advert as SensorAdvert;
            if (advert != null)
            {
                if (CurrentProcess != SensorProcessState.Decommissioning)
                    return;

                if (ConnectionState == SensorConnectionState.Connecting)
                    return;

                if (advert.VirtualID != 0) // After a factory reset the Virtual ID will be 0
                    return;

                DeviceDiscoveredEvent -= DeviceDiscoveredEventAfterFactoryReset;
                _scanningAfterFactoryReset = false;
                CancelScan();
                DebugAndLog("Reconnecting to sensor following factory reset...");
                _device.Advert = advert;
                Connect(_device, ConnectionAfterFactoryReset);
            }
        }

        /// <summary>
        /// Tell ScanningFinishedAfterFactoryReset whether adverts came in without a match, and
        /// whether its single retry has already been used. ReadAfterFactoryResetEvent clears the
        /// retry flag for each reset.
        /// </summary>
        bool _scanningAfterFactoryReset, _scanningRetried;
        /// <summary>
        /// Detaches itself and acts only when adverts were seen without a match. The first time it
        /// re-attaches and scans again; the second time it gives up and reports failure to the
        /// caller.
        /// </summary>
        private void ScanningFinishedAfterFactoryReset(object sender, EventArgs e)
        {
            ScanningFinished -= ScanningFinishedAfterFactoryReset;
            if (_scanningAfterFactoryReset)
            {
                if (!_scanningRetried)
                {
                    /* Try again, as it's difficult to detect an Android beacon */
                    _scanningRetried = true;
                    ScanningFinished += ScanningFinishedAfterFactoryReset;
                    ScanForDevice(_device.ShortId);
                }
                else
                {
                    DebugAndLog($"ScanningFinishedAfterFactoryReset - CurrentProcess {CurrentProcess}");
                    DeviceDiscoveredEvent -= DeviceDiscoveredEventAfterFactoryReset;
                    _scanningAfterFactoryReset = false;
                    _commissioningDataWrittenEvent(this, new SuccessEventArgs(_device, false, 0,
                        "Factory reset has failed to clear the sensor"));
                }
            }
        }

        /// <summary>
        /// The reset counts as cleared only if the connection succeeded and the connected advert
        /// shows virtual ID 0. A failed connection is forwarded to the caller unchanged.
        /// </summary>
        private void ConnectionAfterFactoryReset(object sender, SuccessEventArgs e)
        {
            DebugAndLog($"ConnectionAfterFactoryReset: Success? {e.Success} {e.Reason}");
            CancelScan(); // Have to do this somewhere to get scanning to terminate!

            CurrentProcess = SensorProcessState.Idle; // Otherwise, disconnection will try to put it back into Flight Mode
            bool cleared = e.Success;
            if (cleared)
            {
                // Unnecessary, but confirm the advert virtual ID has reverted to 0 after the factory reset
                SensorAdvert advert = ConnectedDevice.Advert as SensorAdvert;
                if (advert != null)
                {
                    cleared = advert.VirtualID == 0;
                    string response = cleared ? "Sensor has been reset" :
                        "Factory reset has failed to clear the sensor";
                    DebugAndLog(response);
                    _commissioningDataWrittenEvent(this, new SuccessEventArgs(ConnectedDevice, cleared, e.Status, response));
                }
                else
                    _commissioningDataWrittenEvent(this, new SuccessEventArgs(ConnectedDevice, false, 0, "BLE advert is not for sensor"));
            }
            else
                _commissioningDataWrittenEvent(this, e);
        }

        /// <summary>
        /// Caller's progress and time-remaining handlers for packet transfers.
        /// RaiseCommissionCompletionEvent clears them only for NBV sensors.
        /// </summary>
        EventHandler<ProgressEventArgs> _packetProgressEvent;
        EventHandler<ProgressEventArgs> _packetTimeRemainingEvent;
        /// <summary>
        /// Write handler for NB packetised commissioning. FinishPacketDownload raises it with a
        /// synthesised success once the last packet is confirmed, then clears it.
        /// </summary>
        EventHandler<CharacteristicWriteEventArgs> _packetCommissioningWrittenEvent;

        /// <summary>
        /// Re-runs WriteCustomData with the stored handlers and location. .Wait() blocks the event
        /// thread until that first step returns.
        /// </summary>
        void ReconnectionEventHandler(object sender, SuccessEventArgs e)
        {
            WriteCustomData(_commissioningDataWrittenEvent, _packetProgressEvent, _sensorLocation,
                CurrentProcess == SensorProcessState.Commissioning).Wait();
        }

        /// <summary>
        /// Continues commissioning once the MTU is granted; the task from SendCommissioningData is
        /// not awaited. A refused MTU ends the process with a failure.
        /// </summary>
        void MtuChangeEventHandler(object sender, MtuEventArgs e)
        {
            DebugInformation = $"MtuChangeEventHandler: {e.Success}: MTU {e.MTU}";
            if (e.Success)
                SendCommissioningData(_commissioningDataWrittenEvent);
            else
                RaiseCommissionCompletionEvent(false);
        }

        /// <summary>
        /// Taken just before the first packet is written, so the speed estimate and total download
        /// time include the first-packet pause.
        /// </summary>
        DateTime _packetSendStart;
        /// <summary>
        /// Chooses the payload and hands it to UseCommissioningData, with DataWrittenEvent as the
        /// next step. For commissioning, the location's data is used only if its class suits the
        /// variant (V1 for ILV, NBV1 for NBV). For decommissioning without factory reset, a blank
        /// frame is built. Anything else ends with PlatformError.
        /// </summary>
        private async Task<bool> SendCommissioningData(EventHandler<SuccessEventArgs> iCommissioningDataWrittenEvent)
        {
            DebugInformation = "SendCommissioningData";
            bool returnStatus = false;
            if (Connected())
            {
                ProgressInformation = $"Writing to device ID: {_device.ShortId}";
                try
                {
                    bool nodeTypeHasChanged = false;
                    NGSensorCommissioning commissioningData = null;
                    if (CurrentProcess == SensorProcessState.Commissioning)
                    {
                        commissioningData = _sensorLocation.CommissioningData;
                        switch (commissioningData)
                        {
                            case NGSensorCommissioningV1 v1:
                                // For ILV, a V1 node type that differs from the location's
                                // TypeOfSensor sets nodeTypeHasChanged, which later patches the
                                // frame's NODETYPE and CRC.
                                if (SensorVariant != IMx1SensorTypes.ILV)
                                    commissioningData = null; // Cannot commission IMx-1 sensor with this commissioning type
                                else if (v1.NodeType != _sensorLocation.TypeOfSensor)
                                    nodeTypeHasChanged = true;
                                break;
                            case NGSensorCommissioningNBV1 nbV1:
                                if (SensorVariant != IMx1SensorTypes.NBV)
                                    commissioningData = null; // Cannot commission IMx-1 sensor with this commissioning type
                                break;
                            default:
                                commissioningData = null;
                                break;
                        }
                    }
                    else
                    {
                        // Decommissioning
                        switch (SensorVariant)
                        {
                            // Blank ILV frame used to decommission: empty key, PAN 0, virtual ID
                            // 0, Forwarder node type, empty user and the current time.
                            case IMx1SensorTypes.ILV:
                                NGSensorCommissioningV1 decommission = new NGSensorCommissioningV1
                                {
                                    MeshEncryptionKey = Guid.Empty.ToString(),
                                    MeshPANID = 0,
                                    VirtualID = 0,
                                    NodeType = NodeType.Forwarder
                                };
                                decommission.LocationString = "CALNORA";
                                decommission.UserID = Guid.Empty; // Empty guid
                                decommission.Timestamp = DateTime.Now;
                                commissioningData = decommission;
                                break;
                            // Blank NB frame: every string empty, an empty certificate, version 0
                            // and the current time.
                            case IMx1SensorTypes.NBV:
                                NGSensorCommissioningNBV1 decommissionNB = new NGSensorCommissioningNBV1()
                                {
                                    DeviceUUID = string.Empty,
                                    EndPoint = string.Empty,
                                    EventsTopic = string.Empty,
                                    JobsTopic = string.Empty,
                                    LocationString = string.Empty,
                                    MessageVersion = 0,
                                    PrivateKey = string.Empty,
                                    RootCaCertificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(),
                                    ShadowTopic = string.Empty,
                                    TelemetryTopic = string.Empty,
                                    Timestamp = DateTime.Now,
                                    UserID = Guid.Empty
                                };
                                commissioningData = decommissionNB;
                                break;
                        }
                        // The CRC is recomputed only for these built blanks; commissioning data
                        // from the location is sent as it is.
                        commissioningData?.UpdateCRC();
                    }

                    if (commissioningData == null)
                    {
                        ProgressInformation = $"Cannot commission unrecognised sensor type ({SensorVariant})";
                        iCommissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, false, (int)CommunicationsErrorCodes.PlatformError, ""));
                        return false;
                    }

                    // Cleared so that a frame from an earlier attempt cannot be compared against
                    // this one.
                    _sentConfiguration = null;
                    return await UseCommissioningData(commissioningData, DataWrittenEvent, nodeTypeHasChanged);
                }
                catch (Exception e)
                {
                    ProgressInformation = $"Error commissioning sensor: {e.Message}";
                    iCommissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, false, ANDROID_MAX_MTU, ""));
                    return false;
                }
            }
            else
            {
                iCommissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, false, (int)CommunicationsErrorCodes.E_FAIL, ""));
                returnStatus = false;
            }
            return returnStatus;
        }

        /// <summary>
        /// Dispatches on the data's SensorType. ILV sends one framed Configuration2 write whose
        /// result goes to iDataWrittenEvent. NBV stores that handler for FinishPacketDownload and
        /// sends packets. The FOTA paths also call this to rewrite the configuration saved before
        /// FOTA.
        /// </summary>
        private async Task<bool> UseCommissioningData(NGSensorCommissioning commissioningData, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent = null,
            bool iNodeTypeChanged = false)
        {
            switch (commissioningData.SensorType)
            {
                case NGSensorCommissioning.IMx1SensorTypes.ILV:
                    // When SensorType and the object's class disagree, the switch falls through to
                    // return false without invoking a handler.
                    if (commissioningData is NGSensorCommissioningV1 commissioningDataV1)
                        return await CommissioningV1SendAsync(commissioningDataV1, iDataWrittenEvent, iNodeTypeChanged);
                    break;
                case NGSensorCommissioning.IMx1SensorTypes.NBV:
                    if (commissioningData is NGSensorCommissioningNBV1 commissioningDataNBV1)
                    {
                        _packetCommissioningWrittenEvent = iDataWrittenEvent;
                        return await CommissioningNBV1SendAsync(commissioningDataNBV1);
                    }
                    break;
                default:
                    _commissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, false, (int)CommunicationsErrorCodes.PlatformError, ""));
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Builds and writes the ILV Configuration2 frame in one characteristic write. The mesh key
        /// string must parse as a Guid; a parse exception is caught by the caller's catch when this
        /// is reached from SendCommissioningData.
        /// </summary>
        private async Task<bool> CommissioningV1SendAsync(NGSensorCommissioningV1 iCommissioningData,
            EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent, bool iNodeTypeChanged)
        {
            Guid meshKey = new Guid(iCommissioningData.MeshEncryptionKey);
            byte[] meshKeyBytes = meshKey.ToByteArray();
            if (meshKeyBytes.Length != 16)
            {
                ProgressInformation = $"Mesh encryption key is of the incorrect length! Key is {meshKeyBytes.Length} bytes; should be {16} bytes";
                _commissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, false, (int)CommunicationsErrorCodes.PlatformError, ""));
                return false;
            }

            /* Find sensor or relay in Route, to get parent node Path */
            NGSensorLocation findNode = Globals.Route.FindSensorOrRelay(iCommissioningData.VirtualID, string.Empty);
            // The route lookup only feeds the log line that shows where the sensor is being
            // commissioned.
            if (findNode != null)
            {
                DebugInformation = $"Commissioning to {findNode.Path}/{findNode.Name}";
            }

            DebugInformation = $"Virtual ID: {iCommissioningData.VirtualID}";
            DebugInformation = $"NODE TYPE: {iCommissioningData.NodeType}";
            DebugInformation = $"CRC: {iCommissioningData.ConfigurationCRC}";
            DebugInformation = $"MESH PANID: {iCommissioningData.MeshPANID}";
            DebugInformation = $"MESHENCRYPTIONKEY: {iCommissioningData.MeshEncryptionKey.Length} bytes";
            DebugInformation = $"LOCATIONSTRING: {iCommissioningData.LocationString}";
            DebugInformation = $"USERID: {iCommissioningData.UserID}";
            DebugInformation = $"TIMESTAMP: {iCommissioningData.Timestamp}";

            // Patches the shared location's Config2 in place with the protobuf node-type value,
            // then recomputes its CRC from seed uint.MaxValue, so the sensor's CRC check matches
            // the new field.
            if (iNodeTypeChanged)
            {
                uint nodeTypeProto = ConvertNodeTypeToProto(_sensorLocation.TypeOfSensor);
                DebugInformation = $"CHANGED NODE TYPE TO: {_sensorLocation.TypeOfSensor} [proto value {nodeTypeProto}]";
                _sensorLocation.Config2.Configuration2V1.NODETYPE = nodeTypeProto;
                _sensorLocation.Config2.Configuration2V1.CONFIGURATION2CRC = NGCRC32.calcCrc_Configuration2V1(
                    _sensorLocation.Config2.Configuration2V1, uint.MaxValue);
            }

            byte[] frameBytes;
            /* Decommissioning command must be sent as serialized frame */
            if (CurrentProcess == SensorProcessState.Decommissioning)
            {
                // Decommissioning serialises the blank data just built; commissioning (below)
                // sends the location's Config2, not iCommissioningData.
                Configuration2 configuration2Frame = iCommissioningData.WriteToFrame();
                frameBytes = new byte[configuration2Frame.Configuration2V1.CalculateSize()];
                CodedOutputStream outputStreamFrame = new CodedOutputStream(frameBytes);
                configuration2Frame.Configuration2V1.WriteTo(outputStreamFrame);
            }
            else
            {
                /* Send commissioning data from gateway */
                frameBytes = new byte[_sensorLocation.Config2.Configuration2V1.CalculateSize()];
                CodedOutputStream outputStreamFrame = new CodedOutputStream(frameBytes);
                _sensorLocation.Config2.Configuration2V1.WriteTo(outputStreamFrame);
            }

            // The two inserts at index 0 leave the order control byte, length, payload. For
            // example, a 60-byte payload becomes 0A 3C followed by the 60 bytes, 62 in all; a
            // 200-byte payload gets 0A C8 01, 203 bytes in all.
            List<byte> bytes = frameBytes.ToList();
            bytes.Insert(0, (byte)frameBytes.Length);
            bytes.Insert(0, CONFIG2_CONTROL_BYTE);
            if (frameBytes.Length > PAYLOAD_THIRD_BYTE_REQUIRED_IN_HEADER)
                bytes.Insert(2, 0x01);

            // The framed value goes out in a single write, so it must fit the MTU. If CurrentMtu()
            // returned 247, a 245-byte payload framed to 248 bytes would be rejected.
            if (bytes.Count > CurrentMtu())
            {
                ProgressInformation = $"Proto file for sensor commissioning too long! Data is {bytes.Count} bytes; MTU is {CurrentMtu()}";
                _commissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, false, (int)CommunicationsErrorCodes.UnknownError, ""));
                return false;
            }

            // Records what was sent so that a read-back can be compared against it.
            _sentConfiguration = iCommissioningData.WriteToFrame();
            return await WriteCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_CONFIGURATION2_CHARACTERISTIC,
                bytes.ToArray(), iDataWrittenEvent);
        }

        /// <summary>
        /// Serialises only the NBV1 sub-message, with no control-byte header. The whole buffer goes
        /// through the 128-byte packet sender rather than a single write.
        /// </summary>
        private async Task<bool> CommissioningNBV1SendAsync(NGSensorCommissioningNBV1 iCommissioningData)
        {
            byte[] frameBytes;
            Configuration2 configuration2Frame = iCommissioningData.WriteToFrame();
            Configuration2NBV1 configuration2frameNB = configuration2Frame.Configuration2NBV1;
            frameBytes = new byte[configuration2frameNB.CalculateSize()];
            CodedOutputStream outputStreamNB = new CodedOutputStream(frameBytes);
            configuration2frameNB.WriteTo(outputStreamNB);

            _sentConfiguration = iCommissioningData.WriteToFrame();
            return await SendDataFragment(frameBytes);
        }
        #endregion // Configuring and Commissioning

        #region Sending packetised data (FOTA and Commissioning V2)
        /// <summary>
        /// Packet-sender state shared by SendDataFragment, PacketDataWrittenEvent,
        /// PacketDataReadConfirmation, SendNextPacket and FinishPacketDownload. Only one transfer
        /// can run at a time.
        /// </summary>
        byte[] _commissioningData;
        SensorBleData _blePacket;
        ushort _totalBlePackets;
        int _progressPacketStep;
        ushort _packetIndex;
        int _packetAttempts;
        /// <summary>
        /// Splits the data into 128-byte packets and writes only packet 0; the write and read-back
        /// callbacks drive the rest. The count is rounded up: 1000 bytes gives 7 full packets (896
        /// bytes) plus a 104-byte last packet, so 8.
        /// </summary>
        private async Task<bool> SendDataFragment(byte[] iCommissioningData)
        {
            try
            {
                _commissioningData = iCommissioningData;
                DebugInformation = $"Downloading {(CurrentProcess == SensorProcessState.Commissioning ? "commissioning" : "FOTA")} data to sensor ({_commissioningData.Length} bytes):...";
                _totalBlePackets = (ushort)(_commissioningData.Length / 128);
                if (_totalBlePackets * 128 != _commissioningData.Length)
                    ++_totalBlePackets;
                // FOTA reports every thousandth of the packets. 5000 packets gives a step of 5;
                // fewer than 2000 gives a step of 1, because Math.Max lifts the integer-division
                // result of 0 to 1.
                if (CurrentProcess == SensorProcessState.FOTA)
                    _progressPacketStep = Math.Max(1, _totalBlePackets / 1000); // Update progress every 0.1 %
                else
                    _progressPacketStep = 1; // Each commissioning frame is a small packet; always update progress
                _packetIndex = 0;
                _packetAttempts = 1;
                // The packet CRC is a running value: it starts from uint.MaxValue and each later
                // packet continues from the previous packet's Crc32Value, so it covers all the
                // data sent so far.
                uint crc = uint.MaxValue;
                _blePacket = new SensorBleData
                {
                    CurrentPart = _packetIndex,
                    TotalParts = _totalBlePackets,
                    UpdateType = CurrentProcess == SensorProcessState.Commissioning ? SensorBleData.FotaUpdateType.Commissioning : SensorBleData.FotaUpdateType.Firmware,
                    Crc32Value = 0U,
                    Size = 128
                };
                byte[] bytes = new byte[(int)_blePacket.Size];
                Array.Copy(_commissioningData, _packetIndex * 128, bytes, 0, 128);
                _blePacket.Data = bytes;
                _blePacket.Crc32Value = NGCRC32.calculateByteBuffer(crc, bytes, bytes.Length);
                byte[] serialisedPacket = _blePacket.Serialise();
                // Rebuilds bytes 4 to 7 of the serialised packet as a little-endian uint, only to
                // log it beside Crc32Value so the two can be compared.
                uint ts = ((uint)serialisedPacket[7] << 24 | (uint)serialisedPacket[6] << 16 | (uint)serialisedPacket[5] << 8)
                    | (uint)serialisedPacket[4];
                DebugInformation = $"CRC {_blePacket.Crc32Value}, test value {ts}";
                DebugInformation = $"Sending BLE packet {_packetIndex + 1}/{_totalBlePackets}: CRC {_blePacket.Crc32Value}, Size {_blePacket.Size}";
                _packetSendStart = DateTime.Now;
                // The result of this first write reaches PacketDataWrittenEvent, which chains the
                // read-back.
                return await WriteCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMISSIONING_DATA_CHARACTERISTIC, serialisedPacket, PacketDataWrittenEvent);
            }
            catch (Exception e)
            {
                ProgressInformation = $"SendCommissioningData: Error sending commissioning data: {e.Message}";
                RaisePacketCompletionEvent(false, ANDROID_MAX_MTU, ProgressInformation);
                return false;
            }

        }

        /// <summary>
        /// After each successful write, reads the packet characteristic back to check the sequence
        /// number. After packet 0 it first blocks the callback thread for
        /// FOTA_FIRST_PACKET_DELAY_MS. A failed write ends the transfer.
        /// </summary>
        private void PacketDataWrittenEvent(object sender, CharacteristicWriteEventArgs e)
        {
            if (e.Success)
            {
                DebugInformation = string.Format("Data written to BLE for packet {0}", _packetIndex + 1);
                if (_packetIndex == 0)
                {
                    DebugInformation = string.Format("PacketDataWrittenEvent: {1}. Sleeping for {0} ms...", FOTA_FIRST_PACKET_DELAY_MS, DateTime.Now.ToString("HH:mm:ss:ffff"));
                    Thread.Sleep(FOTA_FIRST_PACKET_DELAY_MS);
                    Thread.Yield();
                    DebugInformation = string.Format("PacketDataWrittenEvent: {0}. After sleep", DateTime.Now.ToString("HH:mm:ss:ffff"));
                }
                ReadCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMISSIONING_DATA_CHARACTERISTIC, PacketDataReadConfirmation); // Read back sensor-returned CRC
            }
            else
                RaisePacketCompletionEvent(e.Success, e.Status, e.Message);
        }

        /// <summary>
        /// The first two bytes of the read-back are taken as a ushort in platform byte order
        /// (little-endian on the usual targets) and must equal the CurrentPart just sent. Fewer
        /// than two bytes gives 0xffff and fails without a retry.
        /// </summary>
        private void PacketDataReadConfirmation(object sender, CharacteristicReadEventArgs e)
        {
            if (e.Status == 0) // 0 = Success
            {
                bool success = e.Data.Length >= 2;
                ushort recdCRC = success ? BitConverter.ToUInt16(e.Data, 0) : (ushort)0xffff;
                DebugInformation = string.Format("PacketDataReadConfirmation: {0} bytes, readbackValue {1} {2}", e.Data.Length, recdCRC, recdCRC == 0xffff ? " *ERROR*" : string.Empty);
                if (success)
                {
                    success = recdCRC == _blePacket.CurrentPart;
                    if (!success)
                    {
                        // Attempts start at 1 for each packet. Mismatches take the count to 2, 3,
                        // 4 and 5, each followed by a resend; the next mismatch makes it 6, which
                        // exceeds PACKET_SEND_ATTEMPTS and fails the transfer.
                        _packetAttempts++;
                        if (_packetAttempts <= PACKET_SEND_ATTEMPTS)
                        {
                            DebugInformation = $"Attempt {_packetAttempts}/{PACKET_SEND_ATTEMPTS} to send BLE packet #{_packetIndex}";
                            // The resend continues the running CRC from the value the failed
                            // attempt carried, over the same data.
                            _blePacket.Crc32Value = NGCRC32.calculateByteBuffer(_blePacket.Crc32Value, _blePacket.Data, _blePacket.Data.Length);
                            byte[] sp = _blePacket.Serialise();
                            WriteCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMISSIONING_DATA_CHARACTERISTIC, sp, PacketDataWrittenEvent);
                            return;
                        }
                    }
                }
                if (success)
                {
                    DebugInformation = $"BLE packet #{_blePacket.CurrentPart + 1} received OK";
                    // The index stops at the last packet rather than running past it.
                    if (_packetIndex + 1 < _totalBlePackets)
                    {
                        _packetIndex++;
                        _packetAttempts = 1;
                    }
                    // packetProgress is the index of the next packet plus one. With 8 packets,
                    // confirming packet 1 moves the index to 1 and reports 2/8 = 25%; at the end
                    // the index stays on the last packet and reports 8/8.
                    int packetProgress = _packetIndex + 1;
                    try
                    {
                        // Commissioning reports every packet. FOTA reports at index 1 and at every
                        // multiple of the step; with a step of 5 that means indexes 1, 5, 10 and
                        // so on.
                        if (CurrentProcess == SensorProcessState.Commissioning || _packetIndex == 1 // First progress update for FOTA
                            | _packetIndex % _progressPacketStep == 0)
                        {
                            double progress = (double)packetProgress / _totalBlePackets;
                            string progressInfo = CurrentProcess == SensorProcessState.FOTA ?
                                $"Firmware version {_fotaFirmwareVersion}: {progress * 100.0:0.0}% sent"
                                : $"Commissioning data: {progress * 100.0:0}% sent";
                            _packetProgressEvent?.Invoke(this, new ProgressEventArgs(progressInfo, progress));

                            // Seconds per packet so far, multiplied by the packets left. For
                            // example, 40 s at packetProgress 20 of 100 gives 2 s per packet times
                            // 80, which is 160 s, shown as "2 minutes 40 seconds".
                            if (packetProgress >= PACKET_REMAINING_ESTIMATE_DELAY_PACKETS)
                            {
                                TimeSpan ts = DateTime.Now.Subtract(_packetSendStart);
                                double speed = ts.TotalSeconds / packetProgress;
                                int timeRemaining = (int)((_totalBlePackets - packetProgress) * speed);
                                TimeSpan tsr = new TimeSpan(0, 0, timeRemaining);
                                string timeString = timeRemaining >= 60 ? $"{tsr.Minutes} minutes {tsr.Seconds} seconds" : $"{tsr.Seconds} seconds";
                                _packetTimeRemainingEvent?.Invoke(this, new ProgressEventArgs($"Time remaining: {timeString}", timeRemaining));
                            }
                        }
                    }
                    catch (Exception ie)
                    {
                        // Exceptions from the caller's progress handlers are only logged, so a
                        // faulty handler does not stop the transfer.
                        DebugInformation = ie.Message;
                        DebugInformation = ie.StackTrace;
                    }

                    // The test must run here, before any completion event.
                    // RaiseCommissionCompletionEvent can reset _totalBlePackets to 0 for NB
                    // sensors.
                    // The part just confirmed, not the index already moved on to the next one (which ended the download
                    // before its last packet was sent).
                    if (_blePacket.CurrentPart + 1 == _totalBlePackets) // Need to use this one as _totalBlePackets will be 0 after disconnection event completes
                        FinishPacketDownload();
                    else
                        SendNextPacket();
                }
                else
                {
                    // The value logged as returned is the read-back sequence number, which did not
                    // match the part sent.
                    DebugInformation = $"Last sent data packet not accepted (sequence {_packetIndex} expected, {recdCRC} returned)";
                    RaisePacketCompletionEvent(false, (int)CommunicationsErrorCodes.CommunicationError);
                }
            }
            else
                RaisePacketCompletionEvent(e.Success, e.Status, e.Message);
        }

        /// <summary>
        /// Reuses the single _blePacket object for the current index. The last packet carries only
        /// the remainder; with 1000 bytes, index 7 gets 1000 - 896 = 104 bytes. The running CRC
        /// continues from the previous packet's value.
        /// </summary>
        private void SendNextPacket()
        {
            try
            {
                _blePacket.CurrentPart = _packetIndex;
                byte[] commissioningData = CurrentProcess == SensorProcessState.Commissioning ? _commissioningData : _firmwareImage.FirmwareImage();

                int packetSize = 128;
                if (_packetIndex + 1 == _totalBlePackets)
                    packetSize = commissioningData.Length - _packetIndex * 128;
                // Packet sizes are at most 128, so the byte cast keeps the value.
                _blePacket.Size = (byte)packetSize;
                byte[] bytes = new byte[packetSize];
                Array.Copy(commissioningData, _packetIndex * 128, bytes, 0, packetSize);
                _blePacket.Data = bytes;
                _blePacket.Crc32Value = NGCRC32.calculateByteBuffer(_blePacket.Crc32Value, bytes, bytes.Length);
                byte[] sp = _blePacket.Serialise();
                DebugInformation = string.Format("Sending BLE packet {0}/{1}: CRC {2}, Size {3}", _packetIndex + 1, _totalBlePackets, _blePacket.Crc32Value, _blePacket.Size);
                WriteCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMISSIONING_DATA_CHARACTERISTIC, sp, PacketDataWrittenEvent);
            }
            catch (Exception e)
            {
                ProgressInformation = string.Format("SendNextPacket: Error sending commissioning data: {0}", e.Message);
                RaisePacketCompletionEvent(false, ANDROID_MAX_MTU, ProgressInformation);
            }
        }

        /// <summary>
        /// Reports the total download time, then finishes according to the process. Commissioning
        /// synthesises a successful write of the whole buffer for the stored handler
        /// (DataWrittenEvent), which goes on to check the result stream. FOTA waits for the restart
        /// and then moves to ConnectionAfterFota.
        /// </summary>
        private void FinishPacketDownload()
        {
            DateTime endTime = DateTime.Now;
            TimeSpan downloadTime = endTime.Subtract(_packetSendStart);
            _packetTimeRemainingEvent?.Invoke(this, new ProgressEventArgs($"Time to download data: {downloadTime.Minutes} minutes {downloadTime.Seconds} seconds", 0));

            switch (CurrentProcess)
            {
                case SensorProcessState.Commissioning:
                    _packetCommissioningWrittenEvent?.Invoke(this, new CharacteristicWriteEventArgs(_device.DeviceId, new Guid(UUID_NGCSP1_COMMISSIONING_DATA_CHARACTERISTIC), true, _commissioningData.Length, 0, ""));
                    _packetCommissioningWrittenEvent = null;
                    break;
                case SensorProcessState.FOTA:
                    // Give the sensor some time to restart etc
                    for (int fotaFinishCount = 1; fotaFinishCount <= FOTA_LAST_PACKET_DELAY_S; fotaFinishCount++)
                    {
                        // Ten one-second blocking waits reported as 0.1 to 1.0 of progress; the
                        // thread is held for about 10 s in total.
                        _packetProgressEvent?.Invoke(this, new ProgressEventArgs("Waiting for sensor to restart...", fotaFinishCount / (double)FOTA_LAST_PACKET_DELAY_S));
                        Thread.Sleep(1000);
                    }

                    // The sensor may have dropped the link while restarting, so the code
                    // reconnects only when needed and otherwise continues directly.
                    if (!Connected())
                    {
                        _packetProgressEvent?.Invoke(this, new ProgressEventArgs("Reconnecting to sensor...", 1));
                        Connect(ConnectedDevice, ConnectionAfterFota);
                    }
                    else
                        ConnectionAfterFota(this, new SuccessEventArgs(ConnectedDevice, true, 0, ""));
                    break;
            }
        }

        /// <summary>
        /// Sets the process to Idle first. On failure with a configuration saved before FOTA, it
        /// rewrites that configuration with CommissionAfterFota as the next step and keeps the
        /// original error; the final report then comes from that chain. Otherwise it waits
        /// synchronously on a mode restore before reporting.
        /// </summary>
        private void RaisePacketCompletionEvent(bool iSuccess, int iStatus = 0, string iMessage = "")
        {
            CurrentProcess = SensorProcessState.Idle;
            if (!iSuccess)
            {
                if (_configBeforeFota != null)
                {
                    _originalFotaErrorInfo = new SuccessEventArgs(_device, iSuccess, iStatus, "");
                    UseCommissioningData(_configBeforeFota, CommissionAfterFota);
                    return;
                }
                else
                    RestoreCurrentSensorMode().Wait();
            }
            RaiseCommissionCompletionEvent(iSuccess, iStatus, iMessage);
            _originalFotaErrorInfo = null;
        }
        #endregion // Sending packetised data (FOTA and Commissioning V2)

        #region FOTA
        /// <summary>
        /// FOTA state: the image and its version (used in progress text), the configuration decoded
        /// before decommissioning for FOTA (null when the sensor had none), the error that started
        /// a recommission, and a one-reconnect guard.
        /// </summary>
        Version _fotaFirmwareVersion;
        FirmwareUtilities _firmwareImage;
        NGSensorCommissioning _configBeforeFota;
        SuccessEventArgs _originalFotaErrorInfo;
        /// <summary>
        /// Lets SendFirmwareToSensor reconnect once. It is cleared whenever FOTA or WriteCustomData
        /// actually starts.
        /// </summary>
        bool _triedToReconnect;

        /// <summary>
        /// Determines whether the connected device supports fota.
        /// </summary>
        /// <returns><c>true</c> if the connected device supports fota; otherwise, <c>false</c>.</returns>
        public bool SensorSupportsFota()
        {
            // Checks the device of the current connection.
            return SensorSupportsFota(_device);
        }

        /// <summary>
        /// Determines whether the specified iDevice supports fota.
        /// </summary>
        /// <returns><c>true</c> if the specified iDevice supports fota; otherwise, <c>false</c>.</returns>
        /// <param name="iDevice">I device.</param>
        public bool SensorSupportsFota(DeviceInfo iDevice)
        {
            // A null device or advert makes the lifted comparison false. Version compares per
            // component, so an advert version of 1.10 passes and 1.1 fails.
            return iDevice?.Advert?.GetFirmwareVersion() >= new Version(FOTA_MIN_VERSION);
        }

        /// <summary>
        /// Sends the firmware to the sensor.
        /// </summary>
        /// <returns><c>true</c> if the download was started.</returns>
        /// <param name="_iFirmwareImage">The firmware image, including its version - required for correct FOTA handling.</param>
        /// <param name="iFirmwareDataWrittenEvent">firmware data written event - invoked after relevant firmware packets sent (and confirmed).</param>
        /// <param name="iProgressEvent">Progress of the download.</param>
        /// <param name="iTimeRemainingEvent">Estimated time remaining for the download.</param>
        public async Task<bool> SendFirmwareToSensor(FirmwareUtilities _iFirmwareImage, EventHandler<SuccessEventArgs> iFirmwareDataWrittenEvent,
            EventHandler<ProgressEventArgs> iProgressEvent, EventHandler<ProgressEventArgs> iTimeRemainingEvent)
        {
            // When not connected, the first call stores every argument and reconnects, with
            // FotaReconnectionEventHandler re-entering this method whatever the result. A second
            // call that is still not connected reports E_FAIL.
            if (!IsConnected)
            {
                if (!_triedToReconnect)
                {
                    DebugInformation = "Attempting to reconnect before updating firmware";
                    _commissioningDataWrittenEvent = iFirmwareDataWrittenEvent;
                    _firmwareImage = _iFirmwareImage;
                    _packetProgressEvent = iProgressEvent;
                    _packetTimeRemainingEvent = iTimeRemainingEvent;
                    _triedToReconnect = true;
                    return await Connect(_device, FotaReconnectionEventHandler);
                }
                else
                {
                    DebugInformation = "Cannot update firmware: sensor not connected";
                    iFirmwareDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, false, (int)CommunicationsErrorCodes.E_FAIL, DebugInformation));
                    return false;
                }
            }

            DebugInformation = "SendFirmwareToSensor";
            _triedToReconnect = false;
            CurrentProcess = SensorProcessState.FOTA;
            _firmwareImage = _iFirmwareImage;
            _commissioningDataWrittenEvent = iFirmwareDataWrittenEvent;
            _packetProgressEvent = iProgressEvent;
            _packetTimeRemainingEvent = iTimeRemainingEvent;
            // Progress starts at 0 before any MTU request or packet, so the caller sees the
            // preparation phase.
            _packetProgressEvent?.Invoke(this, new ProgressEventArgs("Preparing sensor for download", 0));

            // If no MTU has been granted yet, FotaMtuChangeEventHandler continues. No commission
            // timer is armed on this path.
            if (!MtuGranted)
            {
                DebugInformation = $"FotaRequestMtu: {REQUIRED_SENSOR_MTU}";
                RequestMtu(REQUIRED_SENSOR_MTU, FotaMtuChangeEventHandler);
                return true;
            }

            return await SendFirmware();
        }

        /// <summary>
        /// _triedToReconnect is already true here, so a connection that did not come up ends in the
        /// E_FAIL branch instead of looping. .Wait() blocks the event thread.
        /// </summary>
        void FotaReconnectionEventHandler(object sender, SuccessEventArgs e)
        {
            SendFirmwareToSensor(_firmwareImage, _commissioningDataWrittenEvent, _packetProgressEvent, _packetTimeRemainingEvent).Wait();
        }

        /// <summary>
        /// Runs once the MTU is granted. With HierarchyId 0 the sensor is uncommissioned, so there
        /// is nothing to restore and the firmware goes out at once. A commissioned sensor is
        /// decommissioned first.
        /// </summary>
        void FotaMtuChangeEventHandler(object sender, MtuEventArgs e)
        {
            DebugInformation = $"FotaMtuChangeEventHandler: {e.Success}: MTU {e.MTU}";
            if (e.Success)
            {
                if (HierarchyId == 0)
                {
                    // Sensor has not been commissioned; no Flight Mode => Mesh Mode => FOTA; FOTA => back to Flight Mode
                    _configBeforeFota = null;
                    SendFirmware();
                }
                else
                {
                    // Device is commissioned; can't FOTA a commissioned device. So, decommission it first, then FOTA
                    DecommissionSensorBeforeFota();
                }
            }
            else
                RaiseCommissionCompletionEvent(false);
        }

        /// <summary>
        /// Needs LastReadConfiguration, which it dereferences. It decodes that configuration into
        /// _configBeforeFota and then decommissions. CurrentProcess is FOTA here, so the argument
        /// CurrentProcess == Decommissioning is false and WriteCustomData runs as Decommissioning.
        /// </summary>
        async Task<bool> DecommissionSensorBeforeFota()
        {
            switch (LastReadConfiguration.VersionCase)
            {
                case Configuration2.VersionOneofCase.Configuration2V1:
                    _configBeforeFota = new NGSensorCommissioningV1().ReadFromFrame(LastReadConfiguration);
                    break;
                case Configuration2.VersionOneofCase.Configuration2NBV1:
                    _configBeforeFota = new NGSensorCommissioningNBV1().ReadFromFrame(LastReadConfiguration);
                    break;
                default:
                    return false;
            }

            return await WriteCustomData(_commissioningDataWrittenEvent, _packetProgressEvent, _sensorLocation,
                CurrentProcess == SensorProcessState.Decommissioning);
        }

        /// <summary>
        /// Takes the image and version from _firmwareImage and sends them through the shared packet
        /// sender.
        /// </summary>
        private async Task<bool> SendFirmware()
        {
            byte[] bytes = _firmwareImage.FirmwareImage();
            _fotaFirmwareVersion = _firmwareImage.FirmwareVersion();
            DebugInformation = $"Downloading firmware version {_fotaFirmwareVersion} to sensor...";
            return await SendDataFragment(bytes);
        }

        /// <summary>
        /// Clears the saved configuration before reporting, so RaisePacketCompletionEvent does not
        /// rewrite it again and loop. It reports the original FOTA error, or a generic failure if
        /// none was kept.
        /// </summary>
        private void RecommissionAfterFotaError(object sender, CharacteristicWriteEventArgs e)
        {
            _configBeforeFota = null;
            if (_originalFotaErrorInfo == null)
            {
                _originalFotaErrorInfo = new SuccessEventArgs(_device, false, 0, "");
            }

            RaisePacketCompletionEvent(false, _originalFotaErrorInfo.Status, _originalFotaErrorInfo.Reason);
        }

        /// <summary>
        /// After a successful reconnect, the configuration saved before FOTA is written back first.
        /// Without one, a successful write is synthesised so that CommissionAfterFota still checks
        /// the firmware version.
        /// </summary>
        void ConnectionAfterFota(object sender, SuccessEventArgs e)
        {
            if (e.Success)
            {
                if (_configBeforeFota != null)
                    UseCommissioningData(_configBeforeFota, CommissionAfterFota);
                else
                    CommissionAfterFota(this, new CharacteristicWriteEventArgs(ConnectedDevice.DeviceId, new Guid(UUID_NGCSP1_CONFIGURATION2_CHARACTERISTIC), true, 0, 0, ""));
            }
            else
                RaiseFotaCompletionEvent(e.Success, e.Status);
        }

        /// <summary>
        /// Success requires the image version's string to equal FirmwareRevision, which holds the
        /// value DeviceFWRevReceivedCallback last read. Version "1.3" matches the string "1.3", but
        /// a three-part version prints "1.3.0" and would not match.
        /// </summary>
        void CommissionAfterFota(object sender, CharacteristicWriteEventArgs e)
        {
            if (e.Success)
            {
                // Check the firmware version has been updated
                bool fotaComplete = _firmwareImage.FirmwareVersion().ToString() == FirmwareRevision;
                RaiseCommissionCompletionEvent(fotaComplete);
            }
            else
                RaiseCommissionCompletionEvent(e.Success, e.Status, e.Message);
        }
        #endregion // FOTA

        #region Flight Mode & Mesh Mode & IoT Mode Switching
        /// <summary>
        /// Goes into the specified iMode.
        /// </summary>
        /// <returns><c>true</c>, if into mode was set, <c>false</c> otherwise.</returns>
        /// <param name="iMode">I mode.</param>
        /// <param name="iSuccessEventHandler">Event fired after command is sent.</param>
        public async Task<bool> SetIntoMode(SensorModes iMode, EventHandler<CharacteristicWriteEventArgs> iSuccessEventHandler)
        {
            // Writes the one-byte command for the mode, and the handler gets the write result. It
            // returns false without invoking the handler when not connected or when the variant
            // does not accept the mode.
            if (IsConnected)
            {
                switch (SensorVariant)
                {
                    case IMx1SensorTypes.ILV:
                        switch (iMode)
                        {
                            case SensorModes.FlightMode:
                                byte[] cmndArrayFlightMode = new byte[] { GOTO_FLIGHT_MODE };
                                return await WriteCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMAND_CHARACTERISTIC, cmndArrayFlightMode, iSuccessEventHandler);
                            case SensorModes.MeshMode:
                                byte[] cmndArrayMesh = new byte[] { START_MESH }; // Mesh on
                                return await WriteCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMAND_CHARACTERISTIC, cmndArrayMesh, iSuccessEventHandler);
                        }
                        break;
                    case IMx1SensorTypes.NBV:
                        switch (iMode)
                        {
                            case SensorModes.FlightMode:
                                byte[] cmndArrayFlightModeNB = new byte[] { GOTO_FLIGHT_MODE };
                                return await WriteCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMAND_CHARACTERISTIC, cmndArrayFlightModeNB, iSuccessEventHandler);
                            case SensorModes.IoT_On:
                                byte[] cmndArrayOn = new byte[] { CIoT_ON }; // IoT on
                                return await WriteCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMAND_CHARACTERISTIC, cmndArrayOn, iSuccessEventHandler);
                        }
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Both variants read the same command characteristic, which returns the last command
        /// written; any other variant, or no connection, returns false.
        /// </summary>
        public async Task<bool> ReadLastMode(EventHandler<CharacteristicReadEventArgs> iReadEventHandler)
        {
            if (IsConnected)
            {
                switch (SensorVariant)
                {
                    case IMx1SensorTypes.ILV:
                        return await ReadCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMAND_CHARACTERISTIC, iReadEventHandler);
                    case IMx1SensorTypes.NBV:
                        return await ReadCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMAND_CHARACTERISTIC, iReadEventHandler);
                }
            }
            return false;
        }

        /// <summary>
        /// A connected device may be going into mesh mode to replace an existing device at the same location. 
        /// One thing to do here is to see if the sensor is still in the mode it should be in.
        /// </summary>
        /// <returns><c>true</c>, if sensor mode was restored, <c>false</c> otherwise.</returns>
        public async Task<bool> RestoreSensorMode()
        {
            // Acts only while connected and before any mode change was accepted, and never
            // reconnects. It returns true even when RestoreCurrentSensorMode finds the process
            // Idle and sends nothing.
            if (IsConnected && !_modeHasChanged)
            {
                await RestoreCurrentSensorMode(false);
                return true;
            }
            return false;
        }

        bool _restoreAfterConnection;
        /// <summary>
        /// Does nothing without a device or while Idle. Once the mode has changed, it only
        /// disconnects. Otherwise, by connection state: when connected it sends the mode command
        /// now; when connecting it sets a flag for Sensor_ConnectionEvent; when disconnected it
        /// reconnects if allowed. Disconnecting and NotAttempted do nothing.
        /// </summary>
        public async Task RestoreCurrentSensorMode(bool attemptConnection = true)
        {
            if (_device == null)
                return;
            if (CurrentProcess == SensorProcessState.Idle)
                return;
            if (_modeHasChanged)
            {
                if (ConnectionState == SensorConnectionState.Connected)
                    await Disconnect();
                return;
            }

            _restoreAfterConnection = false;
            switch (ConnectionState)
            {
                case SensorConnectionState.Connected:
                    CurrentProcess = SensorProcessState.ReturningToMode;
                    ConnectionForModeRestore(this, new SuccessEventArgs(_device, true, 0, ""));
                    break;
                case SensorConnectionState.Connecting:
                    CurrentProcess = SensorProcessState.ReturningToMode;
                    _restoreAfterConnection = true;
                    break;
                case SensorConnectionState.Disconnected:
                    if (attemptConnection)
                    {
                        CurrentProcess = SensorProcessState.ReturningToMode;
                        await Connect(_device, ConnectionForModeRestore);
                    }
                    break;
            }
        }

        /// <summary>
        /// Restores sensor to the mode appropriate to its commissioned status - flight mode or mesh mode.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void ConnectionForModeRestore(object sender, SuccessEventArgs e)
        {
            // Uses HierarchyId to pick the mode: 0 means flight mode, anything else mesh. For an
            // NBV sensor, MeshMode is not accepted, so SetIntoMode returns false and no disconnect
            // follows.
            if (IsConnected && e.Success)
            {
                DebugAndLog($"Putting scanned device back into {(HierarchyId == 0 ? "Flight" : "Mesh")} mode");

                SetIntoMode(HierarchyId == 0 ? 
                    SensorModes.FlightMode : SensorModes.MeshMode,
                    RestoreSensorEvent);
            }
        }

        /// <summary>
        /// Whatever the write result, the mode counts as changed and the process goes Idle before
        /// disconnecting, so the disconnect handler does not start another process.
        /// </summary>
        private void RestoreSensorEvent(object sender, CharacteristicWriteEventArgs e)
        {
            DebugAndLog($"Restored device mode? {e.Success}");
            _modeHasChanged = true;
            CurrentProcess = SensorProcessState.Idle; // Because Sensor_DisconnectedEvent will act differently if in a Process
            Disconnect();
        }

        /// <summary>
        /// Protobuf NODETYPE values used when patching Config2: Leaf 2, Forwarder 1, Measuring 0,
        /// anything else 1. These differ from the SensorDeviceType values used by ConvertNodeType.
        /// </summary>
        private uint ConvertNodeTypeToProto(NodeType nodeType)
        {
            switch (nodeType)
            {
                case NodeType.Leaf: return 2;
                case NodeType.Forwarder: return 1;
                case NodeType.Measuring: return 0;
                default: return 1;
            }
        }

        /// <summary>
        /// Only NBV sensors have a device UUID, taken from the last read configuration as UTF-8. It
        /// is empty for ILV or when nothing has been read.
        /// </summary>
        private string DeviceUUID()
        {
            if (SensorVariant == IMx1SensorTypes.NBV)
            {
                Configuration2NBV1 config2NBV1 = LastReadConfiguration?.Configuration2NBV1;
                return config2NBV1 == null ? string.Empty : config2NBV1.DEVICEUUID.ToStringUtf8();
            }
            return string.Empty;
        }
        #endregion // Flight Mode & Mesh Mode Switching

        #region Validation
        /// <summary>
        /// A null location fails. Version 1 with V1 data passes when nothing was read; otherwise
        /// the PAN and the mesh key must match, with the key compared as Guid.ToString() text
        /// (lowercase, hyphenated). Version 2 compares device UUIDs. Version 1 data of another
        /// class passes, and unknown versions fail. CommissioningData must not be null.
        /// </summary>
        public bool ValidateSensor(NGSensorLocation SensorLocation)
        {
            /*
                At this stage device may have been connected and the configuration read.
                Validation is against the read configuration.
                If no data is available to validate against. Validation is successful.
            */
            if (SensorLocation != null)
            {
                switch (SensorLocation.CommissioningData.MessageVersion)
                {
                    case 1: // IMx-1 Variant
                        if (SensorLocation.CommissioningData is NGSensorCommissioningV1 commissioningV1)
                        {
                            if (LastReadConfiguration == null || LastReadConfiguration.Configuration2V1 == null)
                                return true;
                            else
                            {
                                Guid meshKey = new Guid(LastReadConfiguration.Configuration2V1.MESHENCRYPTIONKEY.ToByteArray());
                                if (LastReadConfiguration.Configuration2V1.MESHPANID != commissioningV1.MeshPANID ||
                                    meshKey.ToString() != commissioningV1.MeshEncryptionKey)
                                    return false;
                            }
                        }
                        break;
                    case 2: // IMx-1 NB-IoT
                        if (SensorLocation.CommissioningData is NGSensorCommissioningNBV1 commissioningNBV1)
                        {
                            if (DeviceUUID() != commissioningNBV1.DeviceUUID)
                                return false; // Device UUID does not match read Configuration
                        }
                        break;
                    default:
                        return false; // Unknown MessageVersion
                }
                return true;
            }
            return false;
        }
        #endregion // Validation

        #region Device Events
        /// <summary>
        /// Factory-reset decommissioning returns right after marking the state, leaving the process
        /// and the session gate to the after-reset handlers. Otherwise it opens the session gate,
        /// goes Idle and reports a failed connection, which reaches the caller only if no result
        /// was delivered yet in this Connect.
        /// </summary>
        void Sensor_DisconnectedEvent(object sender, DeviceInfoEventArgs e)
        {
            ProgressInformation = "Sensor disconnected";
            ConnectionState = SensorConnectionState.Disconnected;

            if (DecommissioningViaFactoryReset())
                return;

            // TrySetResult is used because the 5 s fallback task in Disconnect may resolve the
            // same gate.
            Globals.LastCommunicationSessionClosed?.TrySetResult(true);
            CurrentProcess = SensorProcessState.Idle;
            if (!_requestedDisconnect)
            {
                DebugAndLog("Un-requested disconnect happened");
                Disconnect();//Necessary as discovery modes don't seem to have an active "disconnect" 
            }

            // Used for Off App hardware handling
            InvokeDeviceConnectionResultEvent(new SuccessEventArgs(_device, false, (int)CommunicationsErrorCodes.E_FAIL, ""));
            SetResultInConnectionCompletionTask(false);
        }

        // Android calls ConnectionEvent twice on some devices. This can mess with connection completion event results
        // e.g. seen on Pixel 3 immediately after factory mode wipe has been carried out
        private void InvokeDeviceConnectionResultEvent(SuccessEventArgs iSuccessEventArgs)
        {
            // Guards against a second connection result in the same Connect; later calls from
            // disconnects, timers or a repeated event are ignored.
            if (!_connectionEventInvoked)
            {
                _deviceConnectionResultEvent?.Invoke(this, iSuccessEventArgs);
                _connectionEventInvoked = true;
            }
        }

        /// <summary>
        /// Maps the event's success straight to Connected or Disconnected. A mode restore requested
        /// while Connecting runs here once the link is up.
        /// </summary>
        void Sensor_ConnectionEvent(object sender, SuccessEventArgs e)
        {
            DebugAndLog($"Sensor connection event: success {e.Success} status {e.Status}");
            ConnectionState = e.Success ? SensorConnectionState.Connected : SensorConnectionState.Disconnected;

            // Can happen that Sensor_DeviceReady fires before this switches state to connected
            if (_restoreAfterConnection && ConnectionState == SensorConnectionState.Connected)
                ConnectionForModeRestore(this, new SuccessEventArgs(_device, true, 0, ""));

            // Not calling InvokeDeviceConnectionResultEvent(e) here. It messes with other code in a Process, e.g. RestoreCurrentSensorMode
        }

        /// <summary>
        /// Adopts the device object from the event and starts the identity read-out without
        /// awaiting it. Clearing the restore flag means a restore still pending when DeviceReady
        /// arrives is not sent.
        /// </summary>
        void Sensor_DeviceReadyEvent(object sender, DeviceInfoEventArgs e)
        {
            ProgressInformation = "Device ready";
            _restoreAfterConnection = false;
            _device = e.Device;
            ReadSensorSetup();
        }

        /// <summary>
        /// Only logs low MTUs; commissioning and FOTA request their own MTU separately.
        /// </summary>
        void Sensor_DeviceMtuSetEvent(object sender, MtuEventArgs e)
        {
            if (e.MTU < MINIMUM_MTU)
            {
                DebugAndLog($"MTU granted: {e.MTU}; may not be enough.");
            }
        }

        /// <summary>
        /// Reads advert details, then starts the timed chain of characteristic reads that ends in
        /// ProcessConnection. Without a sensor advert it only logs and returns, so the caller hears
        /// nothing from here.
        /// </summary>
        private async Task ReadSensorSetup()
        {
            if (_device?.Advert != null)
            {
                // An NB sensor's advert is a SensorAdvertNBV1, a sibling of SensorAdvert: both are SensorAdvertBase
                SensorAdvertBase sa = _device?.Advert as SensorAdvertBase; // Must be!
                if (sa != null)
                {
                    SensorAdvert v1 = sa as SensorAdvert;
                    DebugInformation = $"Sensor mode: {v1?.State}";
                    DebugInformation = $"Virtual ID: {v1?.VirtualID}";
                    DebugInformation = $"Self diagnostic: {v1?.SelfDiagnostic}";
                    DebugInformation = $"Node type: {(v1?.NodeTypeAvailable == true ? v1.NodeType.ToString() : "Not available")}";
                    DebugInformation = $"Hardware version: {sa.HardwareVersion:X2}";
                    string firmwareVersion = $"{sa.FirmwareVersion:X2}";
                    DebugInformation = $"Firmware version: {firmwareVersion}";
                    // The firmware byte is formatted as two hex digits with a dot after the first:
                    // 0x12 becomes "12" and then Version 1.2.
                    _firmwareVersion = new System.Version(firmwareVersion.Insert(1, "."));
                }
                else
                {
                    DebugAndLog("Sensor advert not present or of correct type in ReadSensorSetup");
                    return;
                }
            }
            else
            {
                DebugAndLog("Sensor advert not present or of correct type in ReadSensorSetup");
                return;
            }

            ProgressInformation = "Reading sensor information...";
            // The timer starts before the first read, so a chain that stalls anywhere still ends
            // in a reported failure after 10 s.
            StartReadSensorTimer(SENSOR_READ_TIMEOUT_MS); // Won't receive CCCD response on iOS!!; so have to do this first

            // iOS starts at the model number and skips the device name; other platforms start at
            // the device name. The chain runs name, model, hardware, firmware, software,
            // Configuration2, ProcessConnection.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    await ReadCharacteristicData(SERVICE_FOR_DEVICE_INFORMATION, CHARACTERISTIC_FOR_MODEL_NUMBER_STRING, DeviceModelNumberReceivedCallback);
                    break;
                default:
                    await ReadCharacteristicData(SERVICE_FOR_GENERIC_ACCESS, CHARACTERISTIC_FOR_DEVICE_NAME, DeviceNameReceivedCallback);
                    break;
            }
        }
        #endregion // Device Events

        #region Read Characteristic Responses
        /// <summary>
        /// Each read callback accepts only data for the current device, stores the ASCII text and
        /// issues the next read. On failure it reports the connection as failed with the GATT
        /// status.
        /// </summary>
        private void DeviceNameReceivedCallback(object sender, CharacteristicReadEventArgs e)
        {
            if (e.Success && e.Data != null && CorrectDevice(e))
            {
                DeviceName = System.Text.Encoding.ASCII.GetString(e.Data);
                DebugInformation = string.Format("Read device name: {0}", DeviceName);
                ShowSomeDeviceInfo();

                ReadCharacteristicData(SERVICE_FOR_DEVICE_INFORMATION, CHARACTERISTIC_FOR_MODEL_NUMBER_STRING, DeviceModelNumberReceivedCallback);
                return;
            }

            DebugInformation = $"Failed to read device name: GATT status {e.Status}";
            InvokeDeviceConnectionResultEvent(new SuccessEventArgs(_device, false, e.Status, e.Message));
        }

        private void DeviceModelNumberReceivedCallback(object sender, CharacteristicReadEventArgs e)
        {
            if (e.Success && e.Data != null && CorrectDevice(e))
            {
                ModelNumber = System.Text.Encoding.ASCII.GetString(e.Data);
                DebugInformation = $"Read device model number: {ModelNumber}";

                ReadCharacteristicData(SERVICE_FOR_DEVICE_INFORMATION, CHARACTERISTIC_FOR_HARDWARE_REV_STRING, DeviceHWRevReceivedCallback);
                return;
            }

            DebugInformation = $"Failed to read device model number: GATT status {e.Status}";
            InvokeDeviceConnectionResultEvent(new SuccessEventArgs(_device, false, e.Status, e.Message));
        }

        private void DeviceHWRevReceivedCallback(object sender, CharacteristicReadEventArgs e)
        {
            if (e.Success && e.Data != null && CorrectDevice(e))
            {
                HardwareRevision = System.Text.Encoding.ASCII.GetString(e.Data);
                DebugInformation = string.Format("Read hardware revision: {0}", HardwareRevision);

                ReadCharacteristicData(SERVICE_FOR_DEVICE_INFORMATION, CHARACTERISTIC_FOR_FIRMWARE_REV_STRING, DeviceFWRevReceivedCallback);
                return;
            }

            DebugInformation = string.Format("Failed to read hardware revision: GATT status {0}", e.Status);
            InvokeDeviceConnectionResultEvent(new SuccessEventArgs(_device, false, e.Status, e.Message));
        }

        private void DeviceFWRevReceivedCallback(object sender, CharacteristicReadEventArgs e)
        {
            if (e.Success && e.Data != null && CorrectDevice(e))
            {
                FirmwareRevision = System.Text.Encoding.ASCII.GetString(e.Data);
                DebugInformation = string.Format("Read firmware revision: {0}", FirmwareRevision);
                ShowSomeDeviceInfo();

                // If issuing the software-revision read throws, the chain jumps straight to
                // ProcessConnection, so the connection still completes without the software
                // revision or Configuration2.
                try
                {
                    ReadCharacteristicData(SERVICE_FOR_DEVICE_INFORMATION, CHARACTERISTIC_FOR_SOFTWARE_REV_STRING, DeviceSWRevReceivedCallback);
                }
                catch (Exception se) // Case seen on Pixel phone after FOTA: pass though; this version forks to take NB-IoT into account
                {
                    DebugAndLog("Exception reading CHARACTERISTIC_FOR_SOFTWARE_REV_STRING: " + se.Message);
                    ProcessConnection(null);
                }
            }
            else
            {
                DebugInformation = string.Format("Failed to read firmware revision: GATT status {0}", e.Status);
                InvokeDeviceConnectionResultEvent(new SuccessEventArgs(_device, false, e.Status, e.Message));
            }
        }

        private void DeviceSWRevReceivedCallback(object sender, CharacteristicReadEventArgs e)
        {
            // Unlike the other callbacks, this one does not check e.Data for null.
            if (e.Success && CorrectDevice(e))
            {
                // A single byte holds two version nibbles: 0x12 gives "1.2". The cast to byte
                // after shifting left drops the high nibble, and the shift right then yields the
                // low one.
                if (e.Data.Length == 1) // Need to combine the two bytes to get a version
                {
                    byte versionByte = e.Data[0];
                    SoftwareRevision = string.Format("{0}.{1}", versionByte >> 4, (byte)(versionByte << 4) >> 4);
                }
                else
                    SoftwareRevision = System.Text.Encoding.ASCII.GetString(e.Data);
                // Replaces the advert-based version, so the factory-reset decision uses the
                // software revision once it has been read. The text must parse as a Version.
                _firmwareVersion = new System.Version(SoftwareRevision);
                DebugInformation = string.Format("Read software revision: {0}", SoftwareRevision);
                ReadCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_CONFIGURATION2_CHARACTERISTIC, ConfigurationReceivedCallback);
            }
            else
            {
                DebugInformation = string.Format("Failed to read software revision: GATT status {0}", e.Status);
                InvokeDeviceConnectionResultEvent(new SuccessEventArgs(_device, false, e.Status, e.Message));
            }
        }

        // The configuration the sensor holds fills LastReadConfiguration, which SensorState reads; nothing read it before
        private void ConfigurationReceivedCallback(object sender, CharacteristicReadEventArgs e)
        {
            // ProcessConnection runs even after a failed read or undecodable data, so the
            // connection completes with LastReadConfiguration left null.
            if (e.Success && e.Data != null && CorrectDevice(e))
                InterpretCommissioningData(e.Data);
            ProcessConnection(null);
        }
        #endregion // Read Characteristic Responses

        #region Connection Process
        /// <summary>
        /// Returns true only when connected with a sensor advert. HierarchyId and the battery level
        /// come from the advert, overwriting anything InterpretCommissioningData set; an NB advert
        /// gives 0. A non-null handler gets a synthesised read event with no data; otherwise the
        /// stored connection handler gets success. Either way the read timer stops.
        /// </summary>
        private bool ProcessConnection(EventHandler<CharacteristicReadEventArgs> iDataReadEventHandler)
        {
            if (Connected())
            {
                SensorAdvert sa = _device.Advert as SensorAdvert;
                if (_device.Advert is SensorAdvertBase) // An NB sensor's SensorAdvertNBV1 has no virtual ID or battery level
                {
                    HierarchyId = sa?.VirtualID ?? 0;
                    if (sa?.BatteryLevelAvailable == true)
                    {
                        BatteryLevel = sa.BatteryLevel;
                        DebugInformation = $"Battery level: {BatteryLevel}%";
                    }
                    else
                    {
                        BatteryLevel = BATTERY_LEVEL_NO_VALUE;
                    }

                    NGSensorLocation location = Globals.Route.FindLocationById(HierarchyId, "");
                    if (location != null)
                    {
                        CommissionedDateTime = location.CommissioningDateTime;
                    }

                    /* If a device is already commissioned again (even if it's been commissioned with the right N/W settings), 
                     * put it into Mesh mode so that it will be detected as in use when creating the Mobile Route when next online. */
                    if (HierarchyId != 0)
                    {
                        DebugInformation = "Setting device into mesh mode";
                        // A commissioned sensor is sent START_MESH without waiting;
                        // PutIntoMeshEvent only logs the result.
                        WriteCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COMMAND_CHARACTERISTIC, new byte[] { START_MESH }, PutIntoMeshEvent);
                    }

                    if (iDataReadEventHandler != null)
                    {
                        iDataReadEventHandler?.Invoke(this, new CharacteristicReadEventArgs(_device.DeviceId, new Guid(UUID_NGCSP1_CONFIGURATION2_CHARACTERISTIC), null, 0, ""));
                        StopReadSensorTimer();
                    }
                    else // Commissioning & Decommissioning
                    {
                        if (_deviceConnectionResultEvent != null)
                        {
                            InvokeDeviceConnectionResultEvent(new SuccessEventArgs(_device, true, 0, ""));
                            StopReadSensorTimer(); 
                        }
                        else
                            DebugInformation = $"Unexpected: _deviceConnectionResultEvent is null. Process {CurrentProcess}";
                    }
                    return true;
                }
                else
                {
                    DebugInformation = $"Device advert is not from a sensor? {_device.Advert}";
                    return false;
                }
            }
            return false;
        }

        private void ShowSomeDeviceInfo()
        {
        }

        /// <summary>
        /// Drops callbacks meant for another device. Both ids are logged in MAC form.
        /// </summary>
        private bool InvalidDevice(CharacteristicReadEventArgs e)
        {
            if (e.DeviceId != _device.DeviceId)
            {
                DebugInformation = string.Format("Data received for wrong device: {0}. Current device: {1}",
                        MacAddressUtils.MacAddressAsString(e.DeviceId, true),
                        MacAddressUtils.MacAddressAsString(_device.DeviceId, true));

                return true;
            }
            return false;
        }

        private bool CorrectDevice(CharacteristicReadEventArgs e)
        {
            return !InvalidDevice(e);
        }

        private void SetResultInConnectionCompletionTask(bool iResult)
        {
            // There are times when the Sensor_ConnectionEvent event occurs and then connecting only goes on in the background
            if (_connectCompletion != null && _connectCompletion.Task.Status == TaskStatus.Running)
            {
                _connectCompletion?.SetResult(iResult);
                _connectCompletion = null;
            }
        }

        /// <summary>
        /// Returns false for an empty or all-zero value, which means not commissioned. It strips
        /// the header (control byte, length, optional third byte when the length is over 127), then
        /// trims or zero-pads the rest to the stated length. For example, 0A 05 followed by seven
        /// bytes keeps the first five.
        /// </summary>
        private bool InterpretCommissioningData(byte[] iData)
        {
            DebugInformation = $"Read UUID_NGCSP1_CONFIGURATION2_CHARACTERISTIC: {iData.Length} bytes";
            bool success = true;
            if (iData.Length == 0) // Empty characteristic; not commissioned
                return false;
            int sum = 0;
            for (int i = 0; i < iData.Length; i++)
                sum += iData[i];
            DebugInformation = string.Format("Sum of UUID_NGCSP1_CONFIGURATION2_CHARACTERISTIC values: {0}", sum);
            if (sum == 0) // Sensor has been factory reset
            {
                ProgressInformation = "Device contains no commissioning data";
                return false;
            }

            List<byte> bytes = iData.ToList();
            DebugInformation = LogArray("Config2 read", bytes);
            //Control byte 0x0A: Mandatory Value written by the fine tuned App.
            if (bytes.Count < 2 | bytes[0] != CONFIG2_CONTROL_BYTE)
            {
                DebugInformation = $@"Received configuration does not include 0x{CONFIG2_CONTROL_BYTE:X2} header!";
                return false;
            }

            bytes.RemoveAt(0);
            byte payloadLength = bytes[0];
            bytes.RemoveAt(0);
            // Mirrors the writer in CommissioningV1SendAsync, which inserts this byte for payloads
            // over 127.
            if (payloadLength > PAYLOAD_THIRD_BYTE_REQUIRED_IN_HEADER)
                bytes.RemoveAt(0);

            iData = bytes.ToArray();
            Array.Resize(ref iData, payloadLength);
            try
            {
                switch (SensorVariant)
                {
                    case IMx1SensorTypes.ILV:
                        Configuration2V1 configuration2V1 = new Configuration2V1();
                        configuration2V1.MergeFrom(iData);
                        // For ILV, the hierarchy id comes from the frame's VIRTUALID, and the
                        // commissioning date from the matching route entry, or DateTime.MinValue
                        // when there is none.
                        HierarchyId = (int)configuration2V1.VIRTUALID;
                        NGSensorLocation existingLocation = Globals.Route.FindSensorOrRelay(HierarchyId, "");
                        CommissionedDateTime = existingLocation != null ? existingLocation.CommissioningDateTime : DateTime.MinValue;
                        ProgressInformation = $"Commissioning data read: {Resources.IMX1_V1} {InterpretNodeType(configuration2V1.NODETYPE)}, virtual ID {HierarchyId} {Globals.Route.FindLocationById(HierarchyId, "")?.Path}";
                        uint computedCRC = NGCRC32.calcCrc_Configuration2V1(configuration2V1, uint.MaxValue);
                        // An ILV CRC mismatch rejects the read and leaves LastReadConfiguration
                        // unchanged. For NBV (below) a mismatch is only logged and the
                        // configuration is still stored.
                        if (configuration2V1.CONFIGURATION2CRC != computedCRC)
                        {
                            DebugInformation = $"Invalid CRC read! Read {configuration2V1.CONFIGURATION2CRC}, computed {computedCRC}";
                            return false;
                        }
                        LastReadConfiguration = new Configuration2 { Configuration2V1 = configuration2V1 };
                        break;
                    case IMx1SensorTypes.NBV:
                        Configuration2NBV1 configuration2NBV1 = new Configuration2NBV1();
                        configuration2NBV1.MergeFrom(iData);
                        CommissionedDateTime = ConvertToDateTime(configuration2NBV1.TIMESTAMP);
                        ProgressInformation = $"Commissioning data read: {Resources.IMX1_NB_IOT}, device UUID {DeviceUUID()}";
                        uint computedCRCNB = NGCRC32.calcCrc_ConfigurationNB2V1(configuration2NBV1, uint.MaxValue);
                        if (configuration2NBV1.CONFIGURATION2CRC != computedCRCNB)
                        {
                            DebugInformation = $"Invalid CRC read! Read {configuration2NBV1.CONFIGURATION2CRC}, computed {computedCRCNB}";
                        }
                        LastReadConfiguration = new Configuration2 { Configuration2NBV1 = configuration2NBV1 };
                        break;
                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                DebugInformation = $"Error reading device configuration: {e.Message}";
                return false;
            }
            return success;
        }

        /// <summary>
        /// Both arguments must be non-null and of the same version. V1 compares every field except
        /// the CRC, using non-short-circuit &amp; so all fields are evaluated; ByteString fields
        /// compare by content. NBV compares CRCs computed over each frame, ignoring any stored CRC.
        /// </summary>
        private bool CommissioningDataMatches(Configuration2 iConfiguration1, Configuration2 iConfiguration2)
        {
            if (iConfiguration1.VersionCase != iConfiguration2.VersionCase)
                return false;
            switch (iConfiguration1.VersionCase)
            {
                case Configuration2.VersionOneofCase.Configuration2V1:
                    return iConfiguration1.Configuration2V1.LOCATIONSTRING == iConfiguration2.Configuration2V1.LOCATIONSTRING &
                        iConfiguration1.Configuration2V1.MESHPANID == iConfiguration2.Configuration2V1.MESHPANID &
                        iConfiguration1.Configuration2V1.MESHENCRYPTIONKEY == iConfiguration2.Configuration2V1.MESHENCRYPTIONKEY &
                        iConfiguration1.Configuration2V1.NODETYPE == iConfiguration2.Configuration2V1.NODETYPE &
                        iConfiguration1.Configuration2V1.TIMESTAMP == iConfiguration2.Configuration2V1.TIMESTAMP &
                        iConfiguration1.Configuration2V1.USERID == iConfiguration2.Configuration2V1.USERID &
                        iConfiguration1.Configuration2V1.VIRTUALID == iConfiguration2.Configuration2V1.VIRTUALID;
                case Configuration2.VersionOneofCase.Configuration2NBV1:
                    uint crc1 = NGCRC32.calcCrc_ConfigurationNB2V1(iConfiguration1.Configuration2NBV1, uint.MaxValue);
                    uint crc2 = NGCRC32.calcCrc_ConfigurationNB2V1(iConfiguration2.Configuration2NBV1, uint.MaxValue);
                    return crc1 == crc2;
            }
            return false;
        }

        /// <summary>
        /// Maps Leaf to LeafNode, Measuring to RelayNode, and Forwarder or anything else to
        /// MeshNode, which is the reverse of InterpretNodeType.
        /// </summary>
        private uint ConvertNodeType(NodeType typeOfSensor)
        {
            switch (typeOfSensor)
            {
                case NodeType.Leaf:
                    return (uint)SensorAdvert.SensorDeviceType.LeafNode;
                case NodeType.Measuring:
                    return (uint)SensorAdvert.SensorDeviceType.RelayNode;
                case NodeType.Forwarder:
                    return (uint)SensorAdvert.SensorDeviceType.MeshNode;
            }
            return (uint)SensorAdvert.SensorDeviceType.MeshNode;
        }

        /// <summary>
        /// Method to convert the main NG node type from its "device type" representation.
        /// </summary>
        /// <returns>The internal representation of the node type.</returns>
        /// <param name="iTypeOfSensor">The internal device type representation of the node type.</param>
        public static NodeType InterpretNodeType(uint iTypeOfSensor)
        {
            // Casts through int to the device-type enum; values with no named case fall to
            // Forwarder in the overload below.
            return InterpretNodeType((SensorAdvert.SensorDeviceType)(int)iTypeOfSensor);
        }

        /// <summary>
        /// Method to convert the main NG node type from its "device type" representation.
        /// </summary>
        /// <returns>The internal representation of the node type.</returns>
        /// <param name="iTypeOfSensor">The internal device type representation of the node type.</param>
        public static NodeType InterpretNodeType(SensorAdvert.SensorDeviceType iTypeOfSensor)
        {
            switch (iTypeOfSensor)
            {
                case SensorAdvert.SensorDeviceType.RelayNode:
                    return NodeType.Measuring;
                case SensorAdvert.SensorDeviceType.LeafNode:
                    return NodeType.Leaf;
                default: // case SensorAdvert.SensorDeviceType.MeshNode:
                    return NodeType.Forwarder;
            }
        }

        /// <summary>
        /// Convert.ToUInt32 rounds the fractional seconds to the nearest whole second.
        /// </summary>
        private uint SecondsSince1970()
        {
            TimeSpan since1970 = DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            return Convert.ToUInt32(since1970.TotalSeconds);
        }

        /// <summary>
        /// The result has DateTimeKind.Unspecified; 86400 gives one day after the epoch.
        /// </summary>
        private DateTime ConvertToDateTime(uint iSecondsSince1970)
        {
            return new DateTime(1970, 1, 1).AddSeconds(iSecondsSince1970);
        }

        /// <summary>
        /// Bytes are concatenated as hex with no separator, so {0x0A, 0x05} logs as "0A05".
        /// </summary>
        private string LogArray(string info, List<byte> receivedData)
        {
            string debugString = info + Environment.NewLine + $"{receivedData.Count} bytes" + Environment.NewLine + Environment.NewLine;
            foreach (byte b in receivedData)
            {
                debugString += $"{b:X2}";
            }
            debugString += $" : End of data{Environment.NewLine}{Environment.NewLine}";
            return debugString;
        }

        /// <summary>
        /// Compares length and then each byte; null arrays throw.
        /// </summary>
        private bool ArraysSame(byte[] a1, byte[] a2)
        {
            if (a1.Length != a2.Length)
                return false;
            for (int i = 0; i < a1.Length; i++)
            {
                if (a1[i] != a2[i])
                    return false;
            }
            return true;
        }
        #endregion // Connection Process

        #region Configuration Events
        /// <summary>
        /// After a successful Configuration2 write, pauses 500 ms on the callback thread, then
        /// lowers the MTU (or, with a fixed MTU, synthesises a successful MTU event) and reads the
        /// one-byte result.
        /// </summary>
        private void DataWrittenEvent(object sender, CharacteristicWriteEventArgs e)
        {
            if (e.Success)
            {
                ProgressInformation = "Commissioning data sent successfully to sensor!";
                Thread.Sleep(500);
                Thread.Yield();

                // Before reading the commissioning data back, lower the MTU to less than 100 bytes; 
                // That makes the returned Com Data Stream Characteristic value the request to 
                // rewrite the Configuration2 characteristic value.
                if (!FixedMtu())
                    RequestMtu(LOWER_MTU_FOR_READING, MtuRequestLoweredEvent);
                else
                    MtuRequestLoweredEvent(this, new MtuEventArgs(185, true, 0));
            }
            else
                RaiseCommissionCompletionEvent(e.Success, e.Status);
        }

        /// <summary>
        /// A refused MTU change ends the process with TimeoutError, not the MTU event's own status.
        /// </summary>
        void MtuRequestLoweredEvent(object sender, MtuEventArgs e)
        {
            if (e.Success)
            {
                DebugInformation = $"MTU lowered to {e.MTU} following commissioning";
                ReadCharacteristicData(UUID_NGCSP1_SERVICE, UUID_NGCSP1_COM_DATA_STREAM_CHARACTERISTIC, ComDataStreamReceivedCallback);
            }
            else
            {
                DebugInformation = $"Failed to lower to requested MTU of {e.MTU} following commissioning";
                RaiseCommissionCompletionEvent(e.Success, (int)CommunicationsErrorCodes.TimeoutError);
            }
        }

        /// <summary>
        /// Success needs exactly one byte, a Commissioning or Decommissioning process, and the
        /// value Configuration2UpdateOK. An ILV sensor then goes to mesh mode after online
        /// commissioning, or to flight mode after offline commissioning or decommissioning; NBV
        /// goes through SetNBDeviceIntoIoTMode. The mode write's result ends the process.
        /// </summary>
        private void ComDataStreamReceivedCallback(object sender, CharacteristicReadEventArgs e)
        {
            bool success = e.Success;
            int status = e.Status;
            // Can come through (on certain handsets - Samsung 5 is one) on event unsubscription. Inspect e.DeviceId to remove false positive
            if (e.Success && CorrectDevice(e))
            {
                byte[] recdData = e.Data;
                if (recdData.Length == 1)
                {
                    BleHealth = (ComDataStream)recdData[0];
                    DebugInformation = $"Result of sending commissioning data to sensor: {BleHealth}";

                    switch (CurrentProcess)
                    {
                        case SensorProcessState.Decommissioning:
                        case SensorProcessState.Commissioning:
                            success = BleHealth == ComDataStream.Configuration2UpdateOK;
                            break;
                        default:
                            success = false;
                            break;
                    }

                    if (success)
                    {
                        ProgressInformation = "New commissioning data was accepted by sensor";
                        switch (SensorVariant)
                        {
                            case IMx1SensorTypes.ILV:
                                DebugInformation = $"Successfully commissioned device {_device.ShortId} with hierarchy ID {HierarchyId}";
                                _modeHasChanged = true;
                                if (CurrentProcess == SensorProcessState.Commissioning && !Globals.User.OfflineCommissioning)
                                    SetIntoMode(SensorModes.MeshMode, SentStartMeshEvent);
                                else
                                    SetIntoMode(SensorModes.FlightMode, SentGoToFlightModeEvent);
                                break;
                            case IMx1SensorTypes.NBV:
                                SetNBDeviceIntoIoTMode();
                                break;
                            default:
                                RaiseCommissionCompletionEvent(false, (int)CommunicationsErrorCodes.PlatformError);
                                break;
                        }
                        return;
                    }
                    else
                        status = (int)CommunicationsErrorCodes.TimeoutError;
                }
                else
                {
                    success = false;
                    status = (int)CommunicationsErrorCodes.PlatformError;
                }
                RaiseCommissionCompletionEvent(success, status);
            }
            else
                RaiseCommissionCompletionEvent(e.Success, e.Status);
        }

        /// <summary>
        /// Also reached from FactoryResetEvent for NBV sensors. There the process is
        /// Decommissioning, so the flight-mode branch runs.
        /// </summary>
        private void SetNBDeviceIntoIoTMode()
        {
            _modeHasChanged = true;
            if (CurrentProcess == SensorProcessState.Commissioning)
            {
                ProgressInformation = $"Successfully commissioned device {_device.ShortId} with UUID {DeviceUUID()}";
                SetIntoMode(SensorModes.IoT_On, SentStartMeshEvent);
            }
            else
            {
                ProgressInformation = $"Successfully decommissioned device {_device.ShortId} with UUID {DeviceUUID()}";
                SetIntoMode(SensorModes.FlightMode, SentGoToFlightModeEvent);
            }
        }

        /// <summary>
        /// Decodes the read-back Configuration2 and compares it with _sentConfiguration. When the
        /// read has no data, the read's own success stands. On a match it sends mesh mode for
        /// commissioning and flight mode otherwise.
        /// </summary>
        private void ReadAfterWriteEventHandler(object sender, CharacteristicReadEventArgs e)
        {
            if (e.Success && CorrectDevice(e))
            {
                DebugInformation = $"Commissioning data received for device: {MacAddressUtils.MacAddressAsString(e.DeviceId, true)}";
                bool success = e.Success;
                if (e.Data != null)
                {
                    success = InterpretCommissioningData(e.Data);
                    if (success)
                    {
                        success = CommissioningDataMatches(LastReadConfiguration, _sentConfiguration);
                    }
                    DebugInformation = $"Read commissioning matches what was written? {success}";
                }

                if (success)
                {
                    ProgressInformation = $"Successfully commissioned device {_device.ShortId} with hierarchy ID {HierarchyId}";
                    _modeHasChanged = true;
                    if (CurrentProcess == SensorProcessState.Commissioning)
                        SetIntoMode(SensorModes.MeshMode, SentStartMeshEvent);
                    else
                        SetIntoMode(SensorModes.FlightMode, SentGoToFlightModeEvent);
                }
                else
                {
                    ProgressInformation = $"Failed to commission hierarchy ID {HierarchyId} to device {_device.ShortId}";
                    RaiseCommissionCompletionEvent(false, success ? 0 : (int)CommunicationsErrorCodes.PlatformError);
                }
            }
            else
                RaiseCommissionCompletionEvent(e.Success, e.Status);
        }

        /// <summary>
        /// The mode command's write result is the final outcome of the whole commissioning or
        /// decommissioning run.
        /// </summary>
        private void SentGoToFlightModeEvent(object sender, CharacteristicWriteEventArgs e)
        {
            if (e.Success)
            {
                DebugAndLog($"Successfully placed device {_device.ShortId} into flight mode");
                RaiseCommissionCompletionEvent(true);
            }
            else
                RaiseCommissionCompletionEvent(e.Success, e.Status);
        }

        private void SentStartMeshEvent(object sender, CharacteristicWriteEventArgs e)
        {
            if (e.Success)
            {
                DebugAndLog($"Successfully placed device {_device.ShortId} into MESH mode");
                RaiseCommissionCompletionEvent(true);
            }
            else
                RaiseCommissionCompletionEvent(e.Success, e.Status);
        }

        /// <summary>
        /// Only logs; ProcessConnection does not wait for this result.
        /// </summary>
        private void PutIntoMeshEvent(object sender, CharacteristicWriteEventArgs e)
        {
            DebugAndLog($"Sent MESH mode command to device {_device.ShortId}: {e.Success}");
        }
        #endregion // Configuration Events

        #region Timers
        /// <summary>
        /// A one-shot timer (AutoReset false). Unless StopCommissionTimer runs first, it elapses
        /// once on a pool thread and ends the process with TimeoutError.
        /// </summary>
        private void StartCommissionTimer(int iTimeOutMs)
        {
            _commissionTimer = new System.Timers.Timer(iTimeOutMs);
            _commissionTimer.AutoReset = false;
            _commissionTimer.Elapsed += _CommissionTimer_Elapsed;
            _commissionTimer.Start();
        }

        private void StopCommissionTimer()
        {
            if (_commissionTimer != null)
            {
                // Detaching before Stop keeps an Elapsed already queued on another thread from
                // reaching the handler.
                _commissionTimer.Elapsed -= _CommissionTimer_Elapsed;
                _commissionTimer.Stop();
            }
            _commissionTimer = null;
        }

        private void _CommissionTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RaiseCommissionCompletionEvent(false, (int)CommunicationsErrorCodes.TimeoutError);
        }

        System.Timers.Timer _commissionTimer, _readSensorTimer;

        /// <summary>
        /// One-shot timer for the identity read-out; ProcessConnection stops it when the chain
        /// completes.
        /// </summary>
        private void StartReadSensorTimer(int iTimeOutMs)
        {
            DebugAndLog("StartReadSensorTimer");
            _readSensorTimer = new System.Timers.Timer(iTimeOutMs);
            _readSensorTimer.AutoReset = false;
            _readSensorTimer.Elapsed += ReadSensorTimer_Elapsed;
            _readSensorTimer.Start();
        }

        private void StopReadSensorTimer()
        {
            DebugAndLog("StopReadSensorTimer");
            if (_readSensorTimer != null)
            {
                _readSensorTimer.Elapsed -= ReadSensorTimer_Elapsed;
                _readSensorTimer.Stop();
            }
            _readSensorTimer = null;
        }

        private void ReadSensorTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            DebugAndLog($"_readSensorTimer == sender? {_readSensorTimer == sender}");
            // Acts only for the current timer, so an old timer that was replaced or stopped cannot
            // report a failure. It reports through the once-only connection result and forces
            // Disconnected.
            if (_readSensorTimer != null && _readSensorTimer == sender)
            {
                DebugAndLog($"_readSensorTimer_Elapsed: _deviceConnectionResultEvent assigned? {_deviceConnectionResultEvent != null}");
                InvokeDeviceConnectionResultEvent(new SuccessEventArgs(_device, false, 0, "_readSensorTimer_Elapsed"));
                SetResultInConnectionCompletionTask(false);
                ConnectionState = SensorConnectionState.Disconnected; // Just in case - seen it reject a connection for no known reason and then get stuck here
            }
        }
        #endregion // Timers

        #region Event Completion
        /// <summary>
        /// Like RaisePacketCompletionEvent, except that on failure with a saved configuration it
        /// re-runs WriteCustomData as commissioning; the final report then comes from that run.
        /// </summary>
        private void RaiseFotaCompletionEvent(bool iSuccess, int iStatus = 0, string iMessage = "")
        {
            CurrentProcess = SensorProcessState.Idle;
            if (!iSuccess)
            {
                if (_configBeforeFota != null)
                {
                    _originalFotaErrorInfo = new SuccessEventArgs(_device, iSuccess, iStatus, "");
                    WriteCustomData(_commissioningDataWrittenEvent, _packetProgressEvent, _sensorLocation, true);
                    return;
                }
                else
                    RestoreCurrentSensorMode().Wait();
            }
            RaiseCommissionCompletionEvent(iSuccess, iStatus, iMessage);
            _originalFotaErrorInfo = null;
        }

        /// <summary>
        /// Single exit for every process: stops the commission timer, invokes the caller's handler
        /// once and clears it, then goes Idle. iMessage is only logged; the handler receives an
        /// empty reason.
        /// </summary>
        private void RaiseCommissionCompletionEvent(bool iSuccess, int iStatus = 0, string iMessage = "")
        {
            StopCommissionTimer();
            // For NBV, the packet state is reset here, which sets _totalBlePackets to 0. That is
            // why PacketDataReadConfirmation tests the last packet before any completion event.
            if (SensorVariant == IMx1SensorTypes.NBV)
            {
                _totalBlePackets = 0;
                _progressPacketStep = 0;
                _packetIndex = 0;
                _commissioningData = null;
                _packetAttempts = 0;
                _blePacket = null;
                _packetSendStart = DateTime.MinValue;
                _packetProgressEvent = null;
                _packetTimeRemainingEvent = null;
            }

            if (!string.IsNullOrEmpty(iMessage))
                DebugAndLog(iMessage);

            _commissioningDataWrittenEvent?.Invoke(this, new SuccessEventArgs(_device, iSuccess, iStatus, ""));
            _commissioningDataWrittenEvent = null;
            CurrentProcess = SensorProcessState.Idle;
        }
        #endregion // Event Completion

        #region Logging
        /// <summary>
        /// Sends the message to the debug output and, when a global logger exists, to the
        /// persistent log.
        /// </summary>
        private void DebugAndLog(string iMessage)
        {
            DebugInformation = iMessage;
            Globals.Logger?.Add(iMessage);
        }
        #endregion // Logging
    }
}
