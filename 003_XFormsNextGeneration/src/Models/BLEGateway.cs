using Nordic_Ble;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace XFormsNextGeneration.Models
{
    /// <summary>
    /// Class to handle the brareto gateway services
    /// </summary>
    public class BLEGateway : BLEBase
    {
        #region constants & variables 

        /// <summary>
        /// Device name that the BLEGateway class looks for when scanning for compatible devices
        /// </summary>
        public const string DEVICE_NAME_GATEWAY = "Brareto Collect Gateway";
        /// <summary>
        /// The time in seconds we search for the gateway if scaning over all devices
        /// </summary>
        public const int GATEWAY_SCAN_TIME_SECONDS = 0;
        /// <summary>
        /// Retries after the first failed request; with 5 the notification request is sent at most
        /// 6 times per connection.
        /// </summary>
        private const int MAX_NOTIFICATION_SET_ATTEMPTS = 5;

        /// <summary>
        /// This is the MTU the gateway needs to implement the loop
        /// The gateway has been confirmed to have a negotiated BLE Connection MTU of 247 in late 2021
        /// </summary>
        protected const int REQUIRED_GATEWAY_MTU = 185; 

        /// <summary>
        /// Set from the last notification callback; decides whether Disconnect clears notifications
        /// first.
        /// </summary>
        private bool _notifiedCharacteristic;

        private int _notificationSetupAttempts;

        private readonly string CALNORA_BLUETOOTH_TUNNEL = "95BB29F9-AFFB-4BBE-9209-AD7B69090DC7";
        private readonly string CALNORA_TUNNEL_CLIENT = "91BAACED-8A97-4880-9471-C69DA25A370E";
        private readonly string CALNORA_TUNNEL_SERVER = "6CC6BC29-6A4C-419E-9E81-E3F04298428B";

        #endregion

        /// <summary>
        /// Event to send out data packets
        /// </summary>
        public event EventHandler<BlePacketEventArgs> DataReceivedEvent;

        /// <summary>
        /// Hooked once per instance so that every ready device starts notification setup.
        /// </summary>
        public BLEGateway(DebugLog iLogDelegate) : base(iLogDelegate)
        {
            DeviceReadyEvent += Gateway_DeviceReadyEvent;
        }

        #region event handling

        /// <summary>
        /// Unhook all events
        /// </summary>
        internal override void UnhookEvents()
        {
            base.UnhookEvents();
            // Also drops data subscribers, which the base unhook does not touch.
            DataReceivedEvent = null;
        }

        /// <summary>
        /// The number of events hooked to the data processing event
        /// </summary>
        /// <returns></returns>
        internal int DataReceivedEventCount()
        {
            // With no subscribers the delegate is null, and GetInvocationList would throw.
            if (DataReceivedEvent == null)
                return 0;
            Delegate[] invocations = DataReceivedEvent.GetInvocationList();
            return invocations.Length;
        }
        #endregion

        #region scanning methods
        /// <summary>
        /// Creates a service and subscribes to characteristics. Scans for the compatible device.
        /// </summary>
        public override async Task ScanForDevices()
        {
            if (UsingNordicBle)
            {
                await DoAndroidScanForDevices(CALNORA_BLUETOOTH_TUNNEL, GATEWAY_SCAN_TIME_SECONDS, CALNORA_COMPANY_IDENTIFIER_CODE);
            }
            else
            {
                //extra time here because devices taking longer
                await DoIosScanForDevices(null, 20000, GATEWAY_SCAN_TIME_SECONDS);
            }  
        }

        /// <summary>
        /// Scans for a device based on the device ID (the MAC address, separated by colons). This is
        /// useful when later communication requires connecting to a device as it doesn't waste time
        /// looking for other devices.
        /// </summary>
        /// <param name="iUID">The device ID</param>
        public override async Task ScanForDevice(String iUID)
        {
            if (UsingNordicBle)
            {
                await DoAndroidScanForDevice(iUID, GATEWAY_SCAN_TIME_SECONDS);
            }
            else
            {
                //extra time here because scanning for specific device, not if a bunch of devices nearby
                await DoIosScanForDevices(null, 20000, GATEWAY_SCAN_TIME_SECONDS);
            }
        }
        #endregion


        #region public methods

        /// <summary>
        /// Connects to a device
        /// </summary>
        public async Task Connect(DeviceInfo iDevice)
        {
            if (!HasAdaptor)
            {
                ProgressInformation = Resources.BLE_NOT_AVAILABLE;
                return;
            }
            // Reset per connection so each connection gets the full set of notification retries.
            _notificationSetupAttempts = 0;
            DeviceID = MacAddressUtils.GuidFromMacAddress(iDevice.ShortId);
            ServiceAndCharacteristicsParcel parcel = new ServiceAndCharacteristicsParcel(new Guid(CALNORA_BLUETOOTH_TUNNEL));
            parcel.AddCharacteristic(new Guid(CALNORA_TUNNEL_CLIENT), CharacteristicProperties.Read | CharacteristicProperties.Notify);
            parcel.AddCharacteristic(new Guid(CALNORA_TUNNEL_SERVER), CharacteristicProperties.Write);
            List<ServiceAndCharacteristicsParcel> services = new List<ServiceAndCharacteristicsParcel>() { parcel };
            // Blocks synchronously until the previous session reports it closed, so a new
            // connection does not overlap the old one's teardown.
            if (Globals.LastCommunicationSessionClosed != null)
            {
                Task t = Globals.LastCommunicationSessionClosed.Task;
                Task.WaitAll(t);
            }

            // Cleared before connecting so a later Connect does not wait on a session that has
            // already closed.
            Globals.LastCommunicationSessionClosed = null;
            await ConnectToDevice(iDevice, services, 0, false);
        }

        /// <summary>
        /// Callback from data notification received from gateway - raise an event
        /// if data has been received from the tunnel client
        /// </summary>
        private void ReceiveData(object sender, CharacteristicReadEventArgs e)
        {
            // Filters out packets from other devices and from characteristics other than the
            // tunnel client.
            if (e.DeviceId == _device.DeviceId && e.Characteristic == new Guid(CALNORA_TUNNEL_CLIENT))
            {
                OnRaiseDataEvent(new BlePacketEventArgs(e.Data));
            }
        }
        /// <summary>
        /// Create the event for the gateway to send out packets 
        /// </summary>
        /// <param name="e">BlePacketEventArgs containing data from the gateway</param>
        protected virtual void OnRaiseDataEvent(BlePacketEventArgs e)
        {
            DataReceivedEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Disconnect from the gateway
        /// </summary>
        /// <returns>True if disconnected</returns>
        override public async Task<bool> Disconnect()
        {
            // When notifications were enabled they are cleared first; the real disconnect then
            // happens in NotificationsClearedEvent, so this returns the clear request's result
            // instead of the disconnect's.
            if (_notifiedCharacteristic)
            {
                return ClearCharacteristic(CALNORA_BLUETOOTH_TUNNEL, CALNORA_TUNNEL_CLIENT, NotificationsClearedEvent);
            }
            else
            {
                return await base.Disconnect();
            }
        }

        /// <summary>
        /// The notifications on the client characteristic have been cleared so disconnect
        /// </summary>
        private void NotificationsClearedEvent(object sender, CharacteristicWriteEventArgs e)
        {
            // Disconnects whether or not clearing succeeded, so a failed clear cannot leave the
            // link open.
            DebugInformation = String.Format("Characteristic notifications cleared: success? {0}", e.Success);
            //no need to wait for disconnect to complete
            base.Disconnect();
        }

        /// <summary>
        /// Send bytes to the gateway using the service
        /// </summary>
        /// <param name="iData">Data to send</param>
        /// <param name="iDataWrittenEvent">Event that is notified when BLE data is set</param>
        public async Task SendBytesToService(Byte[] iData, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent)
        {
            //ensure the data can be sent
            if (CurrentMtu() < iData.Length)
            {
                ProgressInformation = String.Format("Cannot send data through BLE Service - MTU of current connection {0} smaller than data ({1} bytes)", CurrentMtu(), iData.Length);
                return;
            }

            // The fresh Guid gives each write a distinct tag in the progress log.
            ProgressInformation = String.Format("Writing to device ID: {0} - flag {1}", ShortDeviceID(), Guid.NewGuid());
            try
            {
                await WriteCharacteristicData(CALNORA_BLUETOOTH_TUNNEL, CALNORA_TUNNEL_SERVER, iData, iDataWrittenEvent);
            }
            catch (Exception e)
            {
                ProgressInformation = String.Format("Error sending data through BLE Service: {0}", e.Message);
                // A thrown write is reported to the caller's callback as a failed write, so
                // callers wait on one path for both outcomes.
                iDataWrittenEvent?.Invoke(this, new CharacteristicWriteEventArgs(ConnectedDevice.DeviceId, new Guid(CALNORA_TUNNEL_SERVER), false, 0, Nordic_Ble_ErrorStatusEvent_Reason.GATT_ERROR, ProgressInformation));
            }
        }

        /// <summary>
        /// When the device is considered ready for piece to piece comms, set up coms
        /// </summary>
        private void Gateway_DeviceReadyEvent(object sender, DeviceInfoEventArgs e)
        {
            // Notifications must be enabled before the MTU request, which is sent only from the
            // success callback.
            bool success = SetUpCharacteristicNotifications(CALNORA_BLUETOOTH_TUNNEL, CALNORA_TUNNEL_CLIENT, ReceiveData, NotificationsSetUpCallback);
            DebugInformation = String.Format("Characteristic notifications request sent: success? {0}", success);
            if (!success)
            {
                // A request that could not even be sent is reported at once as a failed
                // notification setup.
                Nordic_ble_NotificationSetEvent(this, new CharacteristicWriteEventArgs(e.Device.DeviceId, new Guid(CALNORA_TUNNEL_CLIENT), false, 0, Nordic_Ble_ErrorStatusEvent_Reason.UNKNOWN_ERROR, ""));
            }
        }

        /// <summary>
        /// The callback for when notifications on the client characteristic has been set. Request
        /// an appropriate MTU.
        /// </summary>
        private void NotificationsSetUpCallback(object sender, CharacteristicWriteEventArgs e)
        {
            // Records the latest outcome, so a failed retry leaves it false and Disconnect skips
            // clearing.
            _notifiedCharacteristic = e.Success;
            DebugInformation = String.Format("Characteristic notifications set: success? {0}", e.Success);
            if (e.Success)
            {
                // Asks for 185, which must cover every packet SendBytesToService is given, since
                // larger data is refused there.
                RequestMtu(REQUIRED_GATEWAY_MTU, ConnectionMtuChangeEvent);
            }
            else
            {
                // Counter rises before each resend; once it reaches the limit the failure is
                // passed on instead of retried.
                if (_notificationSetupAttempts < MAX_NOTIFICATION_SET_ATTEMPTS)
                {
                    _notificationSetupAttempts += 1;
                    DebugInformation = String.Format("Notification setup attempt {0}", _notificationSetupAttempts);
                    SetUpCharacteristicNotifications(CALNORA_BLUETOOTH_TUNNEL, CALNORA_TUNNEL_CLIENT, ReceiveData, NotificationsSetUpCallback);
                }
                else
                {
                    Nordic_ble_NotificationSetEvent(this, e);
                }
            }
        }

        #endregion
    }
}
