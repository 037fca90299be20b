/*
 * Carries an MQTT session to a gateway's broker through a Bluetooth LE tunnel: the MQTT client
 * connects to a local socket listener, whose bytes are cut into protobuf data packets for the BLE
 * service, and packets notified back are reassembled and written to the socket. A connection moves
 * through BLE ready, MTU set, tunnel connect, TLS MQTT login, set-time and subscribe, ending when
 * a STATUS message sets State to ConnectedAndIdle. Commissioning publishes a configuration and is
 * judged by CFG2RESULT, the next STATUS, a disconnect or a timer. Teardown runs MQTT logout,
 * tunnel disconnect packet, then listener and BLE.
 */
using Com.Calnora.NextGen.Gateway.BluetoothManager.Tunnel;
using Google.Protobuf;
using MQTTnet;
using MQTTnet.Adapter;
using MQTTnet.Packets;
using System.Buffers;
using MQTTnet.Protocol;
using NextGenerationDataService;
using NextGenerationDataService.Gateway;
using NextGenerationDataService.Gateway.GatewayMessages;
using NextGenerationDataService.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Xamarin.Forms;
using Timer = System.Timers.Timer;

namespace XFormsNextGeneration.Models
{
    /// <summary>
    /// Each instance owns one MQTT client and hooks one BLE gateway adaptor. Several fields are
    /// static, so every instance reads and writes the same value: the tunnel state, the outgoing
    /// fragment list, the status attempt counter and the disconnect completion source. Most work
    /// runs in event handlers on BLE, socket, MQTT and timer threads rather than in the public
    /// methods that start it.
    /// </summary>
    public class GatewayCommunications
    {
        #region Public

        /// <summary>
        /// Any value other than Decommissioning takes the commissioning path in
        /// WriteCommissioningData. Update still differs later: status messages are not ignored
        /// during an Update, and the CRC check is applied only for Commissioning.
        /// </summary>
        public enum CommissionType
        {
            Commissioning,
            Decommissioning,
            Update
        }

        /// <summary>
        /// Sent is the value that changes how failures are read. While it holds, a Bluetooth drop
        /// or a broker exception is passed to HandleDisconnectForCommissioning, which may still
        /// report success from the CFG2RESULT flag, instead of being reported as a plain connection
        /// error.
        /// </summary>
        public enum CommissioningState
        {
            NotSent,
            Sent,
            Confirmed,
            Failed,
        }

        public event EventHandler<BluetoothProgressEventArgs> RaiseProgressEvent;
        public event EventHandler<GatewayStatusEventArgs> RaiseGatewayStatusEvent;
        /// <summary>
        /// OnRaiseConnectionError stops the connection timer before raising this event; the places
        /// that invoke the event directly do not stop it.
        /// </summary>
        public event EventHandler<BluetoothProgressEventArgs> RaiseConnectionError;

        /// <summary>
        /// The client id is replaced by the application ID here, so the field initializer never
        /// reaches the broker. The MQTT client is built at once, so ConnectToBroker normally finds
        /// one ready. _bluetoothEventsRefCount is a per-instance counter, so it logs 1 here.
        /// </summary>
        public GatewayCommunications(BLEGateway iApaptor)
        {
            _clientId = Globals.Settings.ApplicationID.ToString();

            _bluetooth = iApaptor;
            TunnelState = TunnelStates.NotConnected;
            _bluetooth.RaiseProgressEvent += Bluetooth_RaiseProgressEvent;
            _bluetoothEventsRefCount++;
            Log(string.Format("_bluetoothEventsRefCount: {0}", _bluetoothEventsRefCount));

            CreateMqttClient();

            State = GatewayCommsState.NotConnected;
            _disconnectedWhileIdle = false;
        }

        /// <summary>
        /// Only the status and progress subscribers are dropped; RaiseConnectionError keeps its
        /// subscribers, which is why ConnectionError can call this and then still report the error.
        /// Nulling RaiseGatewayStatusEvent also removes the internal status handler that Connect
        /// adds, so after this call STATUS messages no longer move State to ConnectedAndIdle until
        /// Connect runs again.
        /// </summary>
        internal void ClearHandlers()
        {
            _bluetooth.ClearLoggingDelegates();
            RaiseGatewayStatusEvent = null;
            RaiseProgressEvent = null;

            Log(string.Format("ClearHandlers: current references to _bluetoothEventsRefCount: {0}", _bluetoothEventsRefCount));
            _bluetooth.UnhookEvents();
        }

        /// <summary>
        /// The setter logs and assigns only when the value changes, so repeated assignments of the
        /// same state are no-ops and leave no log line.
        /// </summary>
        private GatewayCommsState State
        {
            get => _state;
            set
            {
                if (_state != value)
                {
                    Log(string.Format("Changed State: {0} -> {1}", _state, value));
                    _state = value;
                }
            }
        }


        /// <summary>
        /// The backing field is static, so a tunnel state set through one instance is seen by all
        /// of them.
        /// </summary>
        private TunnelStates TunnelState
        {
            get => _tunnelState;
            set
            {
                if (_tunnelState != value)
                {
                    Log(string.Format("Changed Tunnel State: {0} -> {1}", _tunnelState, value));
                    _tunnelState = value;
                }
            }
        }

        /// <summary>
        /// The same change-only logging applies here; WriteCommissioningData resets this to NotSent
        /// before each request.
        /// </summary>
        private CommissioningState ProcessState
        {
            get => _processState;
            set
            {
                if (_processState != value)
                {
                    Log(string.Format("Changed Process State: {0} -> {1}", _processState, value));
                    _processState = value;
                }

            }
        }

        /// <summary>
        /// Before the first STATUS message arrives, callers get a fresh empty status object rather
        /// than null.
        /// </summary>
        public NGGatewayStatus Status => _gatewayStatus ?? new NGGatewayStatus();

        /// <summary>
        /// The empty string before a status matters for FirmwareSupportsHeartbeat, which builds a
        /// Version from this text; the heartbeat timer is only started from the status handler,
        /// after a status has been stored.
        /// </summary>
        public string FirmwareVersion => _gatewayStatus == null ? string.Empty : _gatewayStatus.FirmwareVersion.ToString();
        /// <summary>
        /// 0 stands for no status received; it is not compared with a real CRC in this class.
        /// </summary>
        public uint GatewayCrc => _gatewayStatus?.Configuration2CRC ?? 0;
        public string Address => _gatewayStatus == null ? string.Empty : _gatewayStatus.GatewayHardwareID.ToString();
        public DateTime TimeStamp => _gatewayStatus?.Timestamp ?? DateTime.MinValue;
        public Guid UUID { get; internal set; }

        /// <summary>
        /// OnMessageReceived overwrites this with the VirtualID of every STATUS message.
        /// </summary>
        public int DeviceHierarchyId { get; set; }
        /// <summary>
        /// Set only by the internal status handler, from the status flags of the latest STATUS
        /// message.
        /// </summary>
        public GatewayAdvert.GatewayStatus ReadStatus { get; private set; }

        public BLEGateway BLE => _bluetooth;

        /// <summary>
        /// Write-only: the value is not stored, only logged with a "Communication error" prefix.
        /// </summary>
        public string ErrorInfo
        {
            set { SetDebugInformation(string.Format("Communication error: {0}", value)); }
        }

        #endregion

        #region Private

        protected virtual void OnRaiseProgressEvent(BluetoothProgressEventArgs e)
        {
            RaiseProgressEvent?.Invoke(this, e);
        }

        protected virtual void OnRaiseGatewayStatusEvent(GatewayStatusEventArgs e)
        {
            RaiseGatewayStatusEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Relies on StartConnectionTimer having created _connectionTimer, since the timer is
        /// stopped unconditionally before listeners hear of the error.
        /// </summary>
        private void OnRaiseConnectionError(BluetoothProgressEventArgs e)
        {
            StopConnectionTimer();
            RaiseConnectionError?.Invoke(this, e);
        }

        /// <summary>
        /// The connection timer starts before Connect, so the whole chain (BLE connect, MTU,
        /// tunnel, MQTT login and first STATUS) must finish inside the overall timeout. Connect
        /// returns once the BLE connect call returns; everything after that runs in event handlers.
        /// Clearing _gatewayStatusReceived first makes the timer treat this attempt as having no
        /// status yet.
        /// </summary>
        public async Task EstablishBrokerConnectionAsync(DeviceInfo iPeripheral)
        {
            _gatewayStatusReceived = false;

            try
            {
                StartConnectionTimer();
                await Connect(iPeripheral);
            }
            catch (Exception e)
            {
                // Assigning ProgressInformation also raises the progress event, so subscribers see
                // the exception text before the connection error.
                ProgressInformation = $"EstablishBrokerConnectionAsync: {e.Message}{Environment.NewLine}{e.StackTrace}{Environment.NewLine}";
                RaiseConnectionError?.Invoke(this, new BluetoothProgressEventArgs("Failed to establish broker connection", BluetoothProgressData.NoInformation));
                await DisconnectBrokerConnectionAsync("EstablishBrokerConnectionAsync");
            }
        }

        /// <summary>
        /// Commands are sent only when the link is idle: BLE connected, listener running, MQTT
        /// connected, tunnel connected and State ConnectedAndIdle. A null gateway, a null
        /// configuration or a busy link all fall through to the INVALID_HIERARCHY report and false.
        /// The returned bool says whether the command was published; the final outcome comes later
        /// through the success handler.
        /// </summary>
        public async Task<bool> WriteCommissioningData(NGGateway iGateway, CommissionType iCommissioning, EventHandler<SuccessEventArgs> iSuccessEventHandler, EventHandler<ProgressEventArgs> iProgressEvent)
        {
            Log(string.Format("WriteCommissioningData: {0} {1}", iGateway.Name, iCommissioning));
            if (iGateway != null && iGateway.Configuration != null)
            {
                try
                {
                    ProcessState = CommissioningState.NotSent;

                    if (ConnectionIdle())
                    {
                        _commissioningType = iCommissioning;
                        if (iCommissioning != CommissionType.Decommissioning)
                        {
                            _progressEvent = iProgressEvent;
                            // These counters drive the "Written x of y" progress events in
                            // TunnelDataWrittenEvent; _firstBlockToSend lets the first socket
                            // block set the total.
                            _totalBytesToSend = 0;
                            _bytesWritten = 0;
                            _firstBlockToSend = true;
                            return await CommissionGateway(iGateway, iSuccessEventHandler);
                        }
                        else
                        {
                            return await DecommissionGateway(iSuccessEventHandler);
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception while still Commissioning, such as one from building the mesh
                    // key, is reported as a sending failure and the link returns to idle. In any
                    // other state the result is true only when OnDisconnected has already moved
                    // State to ReconnectAfterCommissioning, meaning the MQTT link dropped after
                    // the configuration was published.
                    if (State == GatewayCommsState.Commissioning)
                    {
                        ErrorInfo = string.Format("Exception commissioning gateway {0}: {1}", _macAddress, e.Message);
                        iSuccessEventHandler?.Invoke(this, new SuccessEventArgs(_bluetooth.ConnectedDevice, false, SuccessEventArgs.FAILURE_MESSAGE_SENDING, string.Empty));
                        State = GatewayCommsState.ConnectedAndIdle;
                        return false;
                    }
                    else
                    {
                        return State == GatewayCommsState.ReconnectAfterCommissioning;
                    }
                }
            }
            // Reached for a null gateway or configuration and for a link that was not idle.
            iSuccessEventHandler?.Invoke(this, new SuccessEventArgs(_bluetooth.ConnectedDevice, false, SuccessEventArgs.INVALID_HIERARCHY, string.Empty));
            return false;
        }

        /// <summary>
        /// BLE progress text only goes to the log; it is not forwarded to RaiseProgressEvent
        /// subscribers.
        /// </summary>
        private void Bluetooth_RaiseProgressEvent(object sender, BleProgressEventArgs e)
        {
            SetDebugInformation(e.ProgressInfo);
        }

        /// <summary>
        /// Clearing the MAC address makes topic names and the certificate check wait for
        /// GatewayReadyEvent to set it. _manualDisconnect is cleared so a later drop counts as
        /// unrequested. The ready, MTU and disconnect handlers remove themselves when they fire, so
        /// each connect attempt gets one-shot handlers; the status handler is added with += on
        /// every call and is only removed by ClearHandlers.
        /// </summary>
        internal async Task Connect(DeviceInfo iPeripheral)
        {
            _macAddress = string.Empty;
            _manualDisconnect = false;

            if (_bluetooth != null)
            {
                // The default advert is what GatewayIsCommissioned consults until a STATUS message
                // has been received.
                _advert = (GatewayAdvert)BLEBase.DefaultAdvert(iPeripheral);
                State = GatewayCommsState.Connecting;
                _bluetooth.DeviceReadyEvent += GatewayReadyEvent;
                _bluetooth.DeviceDisconnectedEvent += GatewayDisconnectedEvent;
                _bluetooth.DataReceivedEvent += Bluetooth_DataReceivedEvent;
                RaiseGatewayStatusEvent += GatewayCommunications_RaiseGatewayStatusEvent;
                _bluetooth.DeviceMtuSetEvent += GatewayMtuSet;

                await _bluetooth.Connect(iPeripheral);
            }
            else
            {
                RaiseConnectionError?.Invoke(this, new BluetoothProgressEventArgs("BLE adaptor not present", BluetoothProgressData.NoInformation));
            }
        }

        /// <summary>
        /// Runs once per connect, since it unsubscribes itself. ConnectionError does not return
        /// from this method, so the MAC address is still set below. The address comes from the
        /// device's short id after ReduceUrl, with colons stripped: a reduced id of 0A:1B:2C
        /// becomes 0A1B2C, and that string fills every topic template and is searched for in the
        /// certificate subject.
        /// </summary>
        private void GatewayReadyEvent(object sender, DeviceInfoEventArgs e)
        {
            ProgressInformation = "Connected to gateway";
            _bluetooth.DeviceReadyEvent -= GatewayReadyEvent;
            Log("Gateway connected and ready");

            if (e.Device.HardwareId == Guid.Empty)
            {
                ConnectionError("Cannot connect as hardware ID not found", true);
            }
            _macAddress = BLEBase.ReduceUrl(e.Device.ShortId).Replace(":", string.Empty);
            Log(string.Format("Using MAC address from advertising data: {0}", _macAddress));

            // Only a reconnection after commissioning reopens the tunnel from here; on a first
            // connection the tunnel is started by GatewayMtuSet instead. EstablishConnection is
            // started without being awaited.
            if (State == GatewayCommsState.ReconnectAfterCommissioning)
            {
                EstablishConnection();
            }
        }

        /// <summary>
        /// Unhooks itself and the data handler, then decides whether the drop was asked for: either
        /// _manualDisconnect was set by CloseListenerAndBluetooth or DecommissionGateway, or State
        /// was Decommissioning or Disconnecting. An unrequested drop goes to the commissioning
        /// handler if one is waiting, otherwise to a connection error. Either way the session ends
        /// NotConnected with adaptor events unhooked and the pending close callback run once.
        /// </summary>
        private void GatewayDisconnectedEvent(object sender, DeviceInfoEventArgs e)
        {
            SetDebugInformation("GatewayDisconnectedEvent");
            _bluetooth.DeviceDisconnectedEvent -= GatewayDisconnectedEvent;
            _bluetooth.DataReceivedEvent -= Bluetooth_DataReceivedEvent;

            if (!_manualDisconnect)
            {
                // The single | evaluates both comparisons, with the same result as ||.
                _manualDisconnect = State == GatewayCommsState.Decommissioning | State == GatewayCommsState.Disconnecting;
            }

            if (!_manualDisconnect)
            {
                //  Fortunately the OS advises us that there's a problem... no need to ping the gateway!
                SetDebugInformation(string.Format("Un-requested disconnect happened (state: {0})", State));

                if (_commissionEventHandler != null)
                {
                    HandleDisconnectForCommissioning();
                }
                else
                {
                    // An MTU that was asked for but not granted is logged as a likely cause before
                    // the generic Bluetooth error.
                    if (!_bluetooth.MtuGranted && _bluetooth.MtuRequested)
                    {
                        SetDebugInformation("Requested MTU has not been granted by device");
                    }
                    ConnectionError(Resources.BLUETOOTH_ERROR_OCCURRED, true);
                }
                // State passes through Disconnecting to NotConnected at once, so the log shows
                // both transitions for an unrequested drop.
                State = GatewayCommsState.Disconnecting;
            }
            
            _macAddress = string.Empty;
            State = GatewayCommsState.NotConnected;

            _bluetooth.UnhookEvents();
            if (_bleClosedCompletedEvent == null)
            {
                SetDebugInformation("GatewayDisconnectedEvent: _bleClosedCompletedEvent is null");
            }
            // _bleClosedCompletedEvent is set only by CloseListenerAndBluetooth when BLE was still
            // connected; clearing it after the call makes it fire at most once per close.
            _bleClosedCompletedEvent?.Invoke(this, new SuccessEventArgs(_bluetooth.ConnectedDevice, true, 0));
            _bleClosedCompletedEvent = null;
        }

        /// <summary>
        /// A decommission that ends in a drop is reported as success, as the gateway dropping the
        /// link is the expected outcome. For a commission already Sent, a background task waits 2
        /// s; if the tunnel has reconnected by then it does nothing and the STATUS path decides,
        /// otherwise the CFG2RESULT flag decides. A commission never Sent is reported as a failure.
        /// </summary>
        private void HandleDisconnectForCommissioning()
        {
            if (_commissionEventHandler != null)
            {
                if (_commissioningType == CommissionType.Decommissioning)
                {
                    SetDebugInformation("Invoking decommissioning event handler indicating likely success");
                    ProcessState = CommissioningState.Confirmed;
                    InvokeCommissioningEventHandler(new SuccessEventArgs(_bluetooth.ConnectedDevice, true, 0));
                }
                else
                {
                    if (ProcessState == CommissioningState.Sent)
                    {
                        Task.Run(async () =>
                        {
                            await Task.Delay(TimeSpan.FromMilliseconds(2000));
                            if (TunnelState != TunnelStates.Connected)
                            {
                                SetDebugInformation("Unable to confirm success due to failure to reconnect but CFG2RESULT indicates " + (_commissioningSuccessful ? "success" : "failure"));
                                if (!_commissioningSuccessful)
                                {
                                    // A false CFG2RESULT flag may also mean no CFG2RESULT arrived,
                                    // so listeners get an indeterminate-success error alongside
                                    // the failure result.
                                    RaiseConnectionError?.Invoke(this, new BluetoothProgressEventArgs("Indeterminate success", BluetoothProgressData.IndeterminateCommissioningSuccess));
                                }
                                InvokeCommissioningEventHandler(new SuccessEventArgs(_bluetooth.ConnectedDevice, _commissioningSuccessful, 0));
                            }
                        });
                    }
                    else
                    {
                        SetDebugInformation("Invoking commissioning event handler indicating failure");
                        InvokeCommissioningEventHandler(new SuccessEventArgs(_bluetooth.ConnectedDevice, false, SuccessEventArgs.FAILURE_MESSAGE_SENDING));
                    }
                }
            }
        }

        /// <summary>
        /// The handler is cleared after the call, so whichever path reports first (CFG2RESULT,
        /// STATUS, disconnect or timer) wins and later paths find null. State returns to
        /// ConnectedAndIdle even when no handler was waiting. The commission timer is not stopped
        /// here; its elapsed handler checks for the null handler instead.
        /// </summary>
        private void InvokeCommissioningEventHandler(SuccessEventArgs iSuccessEventArgs)
        {
            if (_commissionEventHandler == null)
            {
                Log(string.Format("Attempt to invoke _commissionEventHandler when null (success? {0} )", iSuccessEventArgs.Success));
            }
            else
            {
                Log(string.Format("InvokeCommissioningEventHandler (success? {0} )", iSuccessEventArgs.Success));
            }
            _commissionEventHandler?.Invoke(this, iSuccessEventArgs);
            _commissionEventHandler = null;
            State = GatewayCommsState.ConnectedAndIdle;
        }

        /// <summary>
        /// The socket listener is a shared singleton, so this instance subscribes only when it has
        /// not yet done so, tracked by _dataReceivedCount, to avoid receiving each block twice. The
        /// result is whether the listener is listening on iPort afterwards, and false with no BLE
        /// connection. If anything throws, the handlers are removed, the singleton is released, and
        /// listening restarts on what Instance returns afterwards.
        /// </summary>
        internal bool InitialiseListener(int iPort)
        {
            _listenerPort = iPort;

            if (_bluetooth != null && _bluetooth.IsConnected)
            {
                try
                {
                    if (!SocketListener.HasInstance())
                    {
                        Log("Getting socket listener instance");
                        SocketListener.Instance.LogEvent += SocketListener_LogReceived;
                        SocketListener.Instance.DataReceivedEvent += SocketListener_DataReceived;
                        _dataReceivedCount++;
                        Log(string.Format("_dataReceivedCount A: {0}", _dataReceivedCount));
                        return SocketListener.Instance.StartListener(iPort);
                    }
                    else
                    {
                        if (_dataReceivedCount == 0)
                        {
                            SocketListener.Instance.LogEvent += SocketListener_LogReceived;
                            SocketListener.Instance.DataReceivedEvent += SocketListener_DataReceived;
                            _dataReceivedCount++;
                            Log(string.Format("_dataReceivedCount B: {0}", _dataReceivedCount));
                        }
                        if (!SocketListener.Instance.IsListening())
                        {
                            return SocketListener.Instance.StartListener(iPort);
                        }
                        else
                        {
                            // Already listening, so this returns true without restarting.
                            return SocketListener.Instance.IsListening();
                        }
                    }
                }
                catch (Exception)
                {
                    Log("Recreating socket listener");
                    SocketListener.Instance.LogEvent -= SocketListener_LogReceived;
                    SocketListener.Instance.DataReceivedEvent -= SocketListener_DataReceived;
                    SocketListener.Instance.Release();
                    SocketListener.Instance.LogEvent += SocketListener_LogReceived;
                    SocketListener.Instance.DataReceivedEvent += SocketListener_DataReceived;
                    return SocketListener.Instance.StartListener(iPort);
                }
            }
            else
            {
                Log("InitialiseListener: failed due to no connection");
                return false;
            }
        }

        private void ListenerRestarted(object sender, EventArgs e)
        {
            Log("ListenerRestarted");
        }

        private void SocketListener_LogReceived(object sender, SocketListener.LoggingEventArgs e)
        {
            Log(e.LogInfo);
        }

        /// <summary>
        /// Bytes from the local MQTT client are turned into tunnel data packets. While fragments of
        /// an earlier block are still being written, the new block is queued in _pendingData and
        /// TunnelDataWrittenEvent feeds it back later. Fragments number length/150 + 1: a 320-byte
        /// block gives 3 fragments of 150, 150 and 20 bytes; a 300-byte block also gives 3, the
        /// last carrying 0 bytes. Only the first fragment is written here, so one BLE write is in
        /// flight at a time.
        /// </summary>
        private void SocketListener_DataReceived(object sender, SocketListener.PacketEventArgs e)
        {
            if (e.Packet.Length == 0)
            {
                return;
            }

            if (_tunnelPacketList != null && _tunnelPacketList.Count > 0)
            {
                Log(string.Format("Adding next block of {0} bytes of data to the pending list (currently containing {1} previous blocks)", 
                                        e.Packet.Length,
                                        _pendingData.Count));
                _pendingData.Add(e.Packet);
                _totalBytesToSend += e.Packet.Length;
                _firstBlockToSend = false;
                return;
            }

            // _firstBlockToSend is true only after WriteCommissioningData has reset the counters,
            // so the first block of an upload sets the progress total.
            if (_firstBlockToSend)
            {
                _totalBytesToSend = e.Packet.Length;
            }
            Log(string.Format("Data received from port {0}: {1} bytes, sender IP {2}",
                                        _listenerPort,
                                        e.Packet.Length,
                                        e.RemoteAddress));
            string errorMessage = string.Empty;
            if (_bluetooth.IsConnected)
            {
                // A block that arrives before the tunnel is up is kept so
                // TunnelReopenSentAfterCommissioning can resend it once the connect packet has
                // been written.
                if (TunnelState != TunnelStates.Connected)
                {
                    _listenerData = e;
                }
                if (TunnelState == TunnelStates.Connected)
                {
                    try
                    {
                        var packetBytesContent = e.Packet;

                        // Each block gets a new unique id so the gateway can tell fragments of
                        // different blocks apart. The checked arithmetic throws OverflowException
                        // on overflow, which the catch below turns into an error message.
                        _tunnelSendUniqueId++;
                        uint iNumberOfFragments = checked(((uint)packetBytesContent.Length / MAXIMUM_PACKET_SIZE) + 1);
                        Log(string.Format("Sending {0} bytes of MQTT data to tunnel in {1} fragments: unique ID {2}...", e.Packet.Length, iNumberOfFragments, _tunnelSendUniqueId));

                        _tunnelPacketList = new List<Packet>();

                        for (uint fragmentId = 0; fragmentId < iNumberOfFragments; fragmentId++)
                        {
                            checked
                            {
                                uint start = unchecked(MAXIMUM_PACKET_SIZE * fragmentId);
                                uint packetSize = unchecked(fragmentId == iNumberOfFragments - 1 ? (uint)packetBytesContent.Length - start : MAXIMUM_PACKET_SIZE);

                                var dataCopy = new byte[packetSize];
                                Array.Copy(packetBytesContent, start, dataCopy, 0, packetSize);

                                Packet packet = new Packet
                                {
                                    Data = new DataPacket
                                    {
                                        Data = ByteString.CopyFrom(dataCopy),
                                        FragmentId = fragmentId,
                                        NumberOfFragments = iNumberOfFragments,
                                        UniqueId = _tunnelSendUniqueId
                                    }
                                };

                                _tunnelPacketList.Add(packet);
                            }
                        }

                        // Later fragments are sent from TunnelDataWrittenEvent as each BLE write
                        // completes.
                        SendTunnelPacket(_tunnelPacketList[0]);
                    }
                    catch (Exception ex)
                    {
                        errorMessage = "Exception sending data to tunnel: " + ex.Message;
                    }
                }
                else
                {
                    errorMessage = "Cannot send data to gateway as tunnel is not connected";
                }
            }
            else
            {
                // With no BLE link the block is dropped and its bytes are logged in decimal, e.g.
                // [16][32].
                errorMessage = "No connection down which to send this data to the gateway";
                string offendingBits = string.Empty;
                for (int index = 0; index < e.Packet.Length; index++)
                {
                    offendingBits += string.Format("[{0}]", e.Packet[index]);
                }
                Log(offendingBits);
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                Log(errorMessage);
                // Errors reach listeners only in two states: Connecting raises a connection error,
                // and Decommissioning passes the message to the commission handler without
                // clearing it. In other states the error is only logged.
                switch (State)
                {
                    case GatewayCommsState.Connecting:
                        {
                            RaiseConnectionError.Invoke(this, new BluetoothProgressEventArgs(string.Empty, BluetoothProgressData.NoInformation));
                        }
                        break;
                    case GatewayCommsState.Decommissioning:
                        {
                            _commissionEventHandler?.Invoke(this, new SuccessEventArgs(_bluetooth.ConnectedDevice, false, 0, errorMessage));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The packet is serialised into a buffer sized exactly by CalculateSize and written on a
        /// background task that is not awaited; completion arrives through TunnelDataWrittenEvent.
        /// When the tunnel is not connected nothing is written and the packet stays at the head of
        /// _tunnelPacketList.
        /// </summary>
        private void SendTunnelPacket(Packet packet)
        {
            if (TunnelState == TunnelStates.Connected)
            {
                var payload = new byte[packet.CalculateSize()];
                using (var output = new CodedOutputStream(payload))
                {
                    packet.WriteTo(output);
                }
                Task.Run(() => { return _bluetooth.SendBytesToService(payload, TunnelDataWrittenEvent); });
            }
            else
            {
                Log("Cannot send tunnel packet data to gateway as tunnel is not connected");
            }
        }

        /// <summary>
        /// Each completed BLE write adds to the byte count for progress; _totalBytesToSend is a
        /// double, so 150 of 320 gives 0.46875. The written fragment is removed and the next one
        /// sent; once a block is done, the next queued block is replayed through
        /// SocketListener_DataReceived after a 100 ms pause. When the MQTT client is closing, the
        /// disconnect completion source receives whether the tunnel disconnect packet has gone out.
        /// </summary>
        private void TunnelDataWrittenEvent(object sender, CharacteristicWriteEventArgs e)
        {
            Log(string.Format("MQTT data sent down tunnel: success {0}; bytes {1}, GATT status {2}", e.Success, e.NumberOfBytesWritten, e.Status));
            _bytesWritten += e.NumberOfBytesWritten;
            double progress = _bytesWritten / _totalBytesToSend;
            _progressEvent?.Invoke(this, new ProgressEventArgs(string.Format("Written {0} bytes of {1}", _bytesWritten, _totalBytesToSend), progress));

            if (_tunnelPacketList.Count > 0)
            {
                _tunnelPacketList.RemoveAt(0);
            }

            if (_tunnelPacketList.Count > 0)
            {
                Packet packet = _tunnelPacketList[0];
                SendTunnelPacket(packet);
                // The early return means the closing check below runs only after the last fragment
                // of a block.
                return;
            }
            else
            {
                // Add a delay to make the socket switch between sending and receiving
                if (_pendingData.Count > 0)
                {
                    Thread.Sleep(100);
                    Thread.Yield();
                    Log(string.Format("Sending next block of pending data ({0} remaining)", _pendingData.Count - 1));
                    var packet = _pendingData[0];
                    _pendingData.RemoveAt(0);
                    // The list is empty by now, so the replayed block is fragmented and sent
                    // rather than queued again.
                    SocketListener_DataReceived(this, new SocketListener.PacketEventArgs(packet));
                }
                else
                {
                    Log("All data sent to gateway");
                }
            }

            if (_mqttClientClosing)
            {
                Log(string.Format("_mqttClientClosing: Disconnect tunnel packet sent? {0}", _disconnectMsgReceived));
                if (_disconnectMsgReceived)
                {
                    Log("TunnelDataWrittenEvent: DISCONNECT message has been sent to the broker");
                }
                _disconnectReceivedSource.TrySetResult(_disconnectMsgReceived);
            }
        }

        /// <summary>
        /// Bytes are written as unpadded hex, so 0x0A appears as [A] and 0xFF as [FF].
        /// </summary>
        private string LogArray(string info, byte[] receivedData)
        {
            string infoContents = info + string.Format(": {0} bytes // ", receivedData.Length);
            foreach (var element in receivedData)
            {
                infoContents += string.Format("[{0:X}] ", element);
            }
            infoContents += string.Format("// End of data");
            return infoContents;
        }

        /// <summary>
        /// Each BLE notification is parsed as one protobuf Packet and only when the listener has
        /// started. While the tunnel is Connecting, a ConnectResult is expected; once Connected,
        /// data packets are reassembled and written to the socket and a Disconnect packet is
        /// handled by State. Anything that does not return early, such as other packet types,
        /// retries or errors, ends with the raw bytes logged.
        /// </summary>
        private void Bluetooth_DataReceivedEvent(object sender, BlePacketEventArgs e)
        {
            if (e.Packet.Length == 0)
            {
                return;
            }

            Log(string.Format("Data received from Bluetooth socket for device [{0}]: {1} bytes", _macAddress, e.Packet.Length));
            string errorMessage;
            if (_listenerStarted)
            {
                try
                {
                    Packet packet = new Packet();
                    packet.MergeFrom(e.Packet);
                    GatewayTunnel gatewayTunnel = new GatewayTunnel(packet);
                    switch (TunnelState)
                    {
                        case TunnelStates.Connecting:
                            if (gatewayTunnel.PacketType == GatewayTunnel.TunnelPacketType.ConnectResult)
                            {
                                if (gatewayTunnel.ConnectResultPacket != null)
                                {
                                    Log(string.Format("Received connection result packet from gateway: Success {0}",
                                        gatewayTunnel.ConnectResultPacket.Success));
                                }
                                // A ConnectResult with no body is treated as a failed connection
                                // with its own message.
                                ConnectResultPacket iConnectResultPacket = gatewayTunnel.ConnectResultPacket ?? new ConnectResultPacket()
                                {
                                    Success = false,
                                    Message = "Missing connection result packet"
                                };
                                if (iConnectResultPacket.Success)
                                {
                                    TunnelState = TunnelStates.Connected;
                                    ProgressInformation = "Connected to tunnel";
                                    Log(ProgressInformation);
                                    
                                    // The broker login runs on a background task and is not
                                    // awaited, so this handler returns and can deliver the
                                    // broker's replies that the login waits for.
                                    Task.Run(() => { return ConnectToBroker(); });
                                    return;
                                }
                                else
                                {
                                    // The tunnel state is put back to NotConnected because
                                    // SendTunnelConnectionPacket refuses to send while Connecting.
                                    // After the first refusal the counter is 1 and the log reads
                                    // "Attempt 2/5"; once five resends have been refused, the next
                                    // refusal becomes a connection error, so up to six connect
                                    // packets are sent in all.
                                    if (_tunnelConnectionAttempts < TUNNEL_CONNECTION_RETRIES)
                                    {
                                        _tunnelConnectionAttempts++;
                                        TunnelState = TunnelStates.NotConnected;
                                        Log(string.Format("Attempt {0}/{1} to connect to tunnel", _tunnelConnectionAttempts + 1, TUNNEL_CONNECTION_RETRIES));
                                        SendTunnelConnectionPacket(TunnelConnectionResponse);
                                    }
                                    else
                                    {
                                        ConnectionError("Connection error from gateway: " + iConnectResultPacket.Message);
                                    }
                                }
                            }
                            break;
                        case TunnelStates.Connected:
                            // Could be a disconnect event? Therefore check packet types
                            if (gatewayTunnel.PacketType == GatewayTunnel.TunnelPacketType.Data)
                            {
                                var returnedDataPacket = gatewayTunnel.DataPacket;
                                if (returnedDataPacket != null)
                                {
                                    Log(string.Format("Received data packet from gateway: {0} bytes, unique ID {1} fragment {2}/{3}", returnedDataPacket.Data.Length, returnedDataPacket.UniqueId, returnedDataPacket.FragmentId, returnedDataPacket.NumberOfFragments));
                                    var bytes = returnedDataPacket.Data.ToByteArray();
                                    // Fragment 0, or a single-fragment block, starts a new buffer
                                    // and records its unique id. With 150, 150 and 20 byte
                                    // fragments the buffer grows 150, 300, 320 and is delivered
                                    // after fragment 2, since 2 + 1 equals 3.
                                    if (returnedDataPacket.NumberOfFragments == 1 || returnedDataPacket.FragmentId == 0)
                                    {
                                        _tunnelMessageBytes = bytes;
                                        if (returnedDataPacket.FragmentId == 0)
                                        {
                                            _tunnelUniqueId = returnedDataPacket.UniqueId;
                                            _tunnelFragmentNumber = returnedDataPacket.FragmentId;
                                        }
                                        if (returnedDataPacket.FragmentId + 1 != returnedDataPacket.NumberOfFragments)
                                        {
                                            return;
                                        }
                                    }
                                    else if (_tunnelMessageBytes != null && _tunnelUniqueId == returnedDataPacket.UniqueId && returnedDataPacket.FragmentId == _tunnelFragmentNumber + 1)
                                    {
                                        var saveLength = _tunnelMessageBytes.Length;
                                        Array.Resize(ref _tunnelMessageBytes, saveLength + bytes.Length);
                                        Array.Copy(bytes, 0, _tunnelMessageBytes, saveLength, bytes.Length);
                                        _tunnelFragmentNumber = returnedDataPacket.FragmentId;
                                    }
                                    else
                                    {
                                        if (_tunnelMessageBytes == null)
                                        {
                                            Log("_tunnelMessageBytes is unexpectedly null");
                                        }
                                        else if (returnedDataPacket.FragmentId != _tunnelFragmentNumber + 1)
                                        {
                                            Log(string.Format("Tunnel data packet fragment sequence wrong: previous {0} received {1}", _tunnelFragmentNumber, returnedDataPacket.FragmentId));
                                        }
                                        else if (_tunnelUniqueId != returnedDataPacket.UniqueId)
                                        {
                                            Log(string.Format("Mismatched data packet fragment ID from gateway: expected {0} received {1}", _tunnelUniqueId, returnedDataPacket.UniqueId));
                                        }
                                        else
                                        {
                                            Log("Unknown error in data packet fragment from gateway");
                                        }

                                        return;
                                    }

                                    if (returnedDataPacket.FragmentId + 1 != returnedDataPacket.NumberOfFragments)
                                    {
                                        return;
                                    }

                                    // MqttConnecting is true while a client exists but is not
                                    // connected, which covers both the login handshake and the
                                    // broker's closing bytes. When disconnecting, those bytes are
                                    // written with a callback that then sends the tunnel
                                    // disconnect packet.
                                    if (MqttConnecting())
                                    {
                                        Log("MQTT handshake or disconnection bytes received");
                                        if (State == GatewayCommsState.Disconnecting && TunnelState == TunnelStates.Connected)
                                        {
                                            bool socketStatus = SocketListener.Instance.SendData(_tunnelMessageBytes, DisconnectionDataSentSuccess);
                                            if (!socketStatus)
                                            {
                                                ConnectionError("Packet data not sent (disconnecting)", false);
                                            }
                                            return;
                                        }
                                    }

                                    if (_mqttClient != null)
                                    {
                                        var socketStatus = SocketListener.Instance.SendData(_tunnelMessageBytes,DataSentSuccess);
                                        if (!socketStatus)
                                        {
                                            ConnectionError("Packet data message not sent", false);
                                        }
                                    }
                                    return;
                                }
                                else
                                {
                                    Log("Missing data packet from gateway");
                                }
                            }
                            else
                            {
                                if (gatewayTunnel.PacketType == GatewayTunnel.TunnelPacketType.Disconnect)
                                {
                                    DisconnectPacket iDisconnectPacket = gatewayTunnel.DisconnectPacket ?? new DisconnectPacket() { Reason = "Missing disconnect packet" };
                                    Log(string.Format("Received disconnection packet from gateway ({0}): {1}", State, iDisconnectPacket.Reason));
                                    TunnelState = TunnelStates.NotConnected;
                                    ProgressInformation = "Disconnected from tunnel";
                                    StopHeartbeatTimer();

                                    switch (State)
                                    {
                                        case GatewayCommsState.Connecting:
                                            ConnectionError("Disconnecting from gateway on error: " + iDisconnectPacket.Reason);
                                            break;
                                        case GatewayCommsState.Commissioning:
                                        case GatewayCommsState.ReconnectAfterCommissioning:
                                            // If BLE is still up, the MQTT client is logged out
                                            // after 2 s and OnDisconnected drives the
                                            // reconnection; if BLE is down, the whole connection
                                            // is started again. Neither call is awaited.
                                            if (_bluetooth.IsConnected)
                                            {
                                                Thread.Sleep(2000);
                                                LogOutFromMqttBroker();
                                            }
                                            else
                                            {
                                                EstablishBrokerConnectionAsync(_bluetooth.ConnectedDevice);
                                            }
                                            break;
                                        case GatewayCommsState.Disconnecting:
                                            DisconnectBrokerConnectionAsync("_bluetooth_DataReceivedEvent");
                                            break;
                                        // A tunnel closed by the gateway while idle goes straight
                                        // to TunnelAndBleClosed, which raises the
                                        // unexpected-closure error because State is
                                        // ConnectedAndIdle.
                                        case GatewayCommsState.ConnectedAndIdle:
                                            //  No Bluetooth disconnect event AFAIK so need to intervene manually
                                            TunnelAndBleClosed(this, new SuccessEventArgs(_bluetooth.ConnectedDevice, false, 0));
                                            break;
                                    }
                                    return;
                                }
                            }

                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A packet that fails to parse, or any handler exception, becomes a connection
                    // error; the raw bytes are still logged after it.
                    ConnectionError(string.Format("Exception reading data received from gateway: {0}", ex.Message));
                }
            }

            errorMessage = string.Empty;
            for (int index = 0; index < e.Packet.Length; index++)
            {
                errorMessage += string.Format("[{0}]", e.Packet[index]);
            }
            Log(string.Format("Packet bytes received: {0}", errorMessage));
        }

        private bool MqttConnecting()
        {
            // True only while a client exists and is not connected, i.e. during login or after the
            // broker has closed the session.
            return _mqttClient != null && !_mqttClient.IsConnected;
        }

        /// <summary>
        /// A failed socket write while Connecting logs the MQTT client out instead of raising an
        /// error, so OnDisconnected's retry path handles it; in other states it is a connection
        /// error. After a good write, once subscribed but with no status yet, only a waiting
        /// message is logged.
        /// </summary>
        private void DataSentSuccess(object sender, SocketListener.ListenerSuccessEventArgs e)
        {
            if (!e.Success)
            {
                if (State == GatewayCommsState.Connecting)
                {
                    //  This happens specifically on iOS and when profiling for Android.  Bypass if nothing received from gateway.
                    Log("Resetting socket listener on connection");
                    LogOutFromMqttBroker();
                    return;
                }
                ConnectionError("Packet data not sent", false);
            }
            else
            {
                if (_subscribed & !_gatewayStatusReceived)
                {
                    SetDebugInformation("Waiting for gateway status...");
                }
            }
        }

        /// <summary>
        /// Once the broker's last bytes reach the local socket, the tunnel disconnect packet
        /// follows; TunnelClosedEvent then closes the listener and BLE. The send is not awaited.
        /// </summary>
        private void DisconnectionDataSentSuccess(object sender, SocketListener.ListenerSuccessEventArgs e)
        {
            DataSentSuccess(sender, e);

            SendTunnelDisconnectionPacket(TunnelClosedEvent);
        }

        private int OverallConnectionTimeoutMs()
        {
            // The adaptor's flag picks between the Android and iOS constants, which are both 60
            // 000 ms, so either branch gives 60 s.
            return _bluetooth.UsingNordicBle
                ? OVERALL_CONNECTION_TIMEOUT_DROID_MS
                : OVERALL_CONNECTION_TIMEOUT_IOS_MS;
        }

        /// <summary>
        /// The timer is one-shot (AutoReset false) and is rebuilt on each call; its Elapsed handler
        /// runs on a thread-pool thread.
        /// </summary>
        private void StartConnectionTimer()
        {
            Log("Starting connection timer");
            _connectionTimer = new Timer(OverallConnectionTimeoutMs())
            {
                AutoReset = false
            };
            _connectionTimer.Elapsed += ConnectionTimer_Elapsed;
            _connectionTimer.Start();
        }

        /// <summary>
        /// Requires StartConnectionTimer to have run, as _connectionTimer is used without a null
        /// check.
        /// </summary>
        private void StopConnectionTimer()
        {
            Log("Stopping connection timer");
            _connectionTimer.Elapsed -= ConnectionTimer_Elapsed;
            _connectionTimer.Stop();
        }

        /// <summary>
        /// When a status has already arrived, the timer simply ends; otherwise the missing status
        /// is reported as a connection timeout shown to the user.
        /// </summary>
        private void ConnectionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Log(string.Format("ConnectionTimer_Elapsed: Status received? {0}", _gatewayStatusReceived));
            if (!_gatewayStatusReceived)
            {
                StopConnectionTimer();
                ConnectionError(Resources.TIMEOUT_CONNECTING_TO_GATEWAY, true);
            }
        }

        /// <summary>
        /// Every assignment raises the progress event, even with an unchanged value, so the setter
        /// doubles as a notification call.
        /// </summary>
        public string ProgressInformation
        {
            get => _progressMsg;
            set
            {
                _progressMsg = value;
                OnRaiseProgressEvent(new BluetoothProgressEventArgs(value, BluetoothProgressData.NoInformation));
            }
        }

        private void SetDebugInformation(string value)
        {
            // With no global logger, nothing is recorded and no error follows.
            Globals.Logger?.Add(value);
        }

        /// <summary>
        /// The message is published first, while progress handlers are still attached, then
        /// handlers are cleared unless reconnecting after commissioning, where the status handler
        /// is needed. A waiting commissioning request in Commissioning gets a failure result;
        /// otherwise the error is raised unless the disconnect was requested or a decommission is
        /// running. iShowMessage decides whether listeners get the text or an empty string.
        /// </summary>
        private void ConnectionError(string iMessage, bool iShowMessage = false)
        {
            Log(string.IsNullOrEmpty(iMessage) ? "GatewayCommunications.ConnectionError" : string.Format("ConnectionError: {0}", iMessage));
            ProgressInformation = iMessage;

            if (State != GatewayCommsState.ReconnectAfterCommissioning)
            {
                ClearHandlers();
            }

            if (State == GatewayCommsState.Commissioning & _commissionEventHandler != null)
            {
                Log("Failure to reconnect following commissioning?  Invoking _commissionEventHandler");
                InvokeCommissioningEventHandler(new SuccessEventArgs(_bluetooth.ConnectedDevice, false, 0));
            }
            else
            {
                if (!_manualDisconnect & State != GatewayCommsState.Decommissioning)
                {
                    OnRaiseConnectionError(new BluetoothProgressEventArgs(iShowMessage ? iMessage : string.Empty, BluetoothProgressData.NoInformation));
                }
            }
        }

        private void Log(string iMessage)
        {
            SetDebugInformation(iMessage);
        }

        internal bool ConnectionMade()
        {
            // The non-short-circuit & evaluates all three flags every time; the result is true
            // only with BLE, listener and MQTT all up.
            return BLE.IsConnected & _listenerStarted & _mqttConnected;
        }

        public bool NoConnection()
        {
            return !ConnectionMade();
        }

        internal async Task ConnectToBroker()
        {
            _mqttConnected = false;
            _subscribed = false;

            if (!_listenerStarted)
            {
                SetDebugInformation("ConnectToBroker: Restarting socket listener");
                _listenerStarted = InitialiseListener(_listenerPort);
                if (!_listenerStarted)
                {
                    ConnectionError(Resources.COMMUNICATION_ERROR_RESTART_APP, true);
                }
            }
            else
            {
                // A listener that has stopped listening has its current connection closed and the
                // flag refreshed from IsListening.
                if (!SocketListener.Instance.IsListening())
                {
                    SocketListener.Instance.CloseCurrentConnection();
                    _listenerStarted = SocketListener.Instance.IsListening();
                }
            }

            // Without a listener the login is not tried; ConnectionError above has already
            // reported a failed restart.
            if (!_listenerStarted)
            {
                SetDebugInformation("Cannot connect to MQTT broker as no socket listener!");
                return;
            }

            
            if (_mqttClient != null && _mqttClient.IsConnected)
            {
                SetDebugInformation("ConnectToBroker: Logging out of previous connection");
                await LogOutFromMqttBroker();
                // Logging out raises OnDisconnected, which in this state reconnects the tunnel and
                // calls back here, so continuing would start a second login.
                if (State == GatewayCommsState.ReconnectAfterCommissioning)
                {
                    return;
                }
            }

            ProgressInformation = "Connecting to MQTT broker...";
            Log(ProgressInformation);
            MqttClientConnectResultCode connectResult = MqttClientConnectResultCode.UnspecifiedError;

            try
            {
                if (_mqttClient == null)
                {
                    CreateMqttClient();
                }

                // Chain errors are ignored here, so acceptance rests on
                // CertificateValidationHandler's result.
                var tlsOptions = new MqttClientTlsOptions
                {
                    UseTls = USE_SSL_FOR_MQTT,
                    IgnoreCertificateChainErrors = true,
                    SslProtocol = SslProtocols.Tls12,
                    CertificateValidationHandler = CertificateValidationHandler
                };

                // Clean session is on, keep-alive is 30 s and the communication timeout 2 minutes;
                // the password depends on whether the gateway is commissioned.
                var options = new MqttClientOptionsBuilder()
                                            .WithTcpServer(LOCAL_HOST, MQTTBrokerPort())
                                            .WithClientId(this._clientId)
                                            .WithCredentials(MqttClientUserName(), MqttClientPassword())
                                            .WithCleanSession(GATEWAY_CLEAN_SESSION)
                                            .WithKeepAlivePeriod(new TimeSpan(0, 0, GATEWAY_KEEP_ALIVE_SECONDS))
                                            .WithTimeout(new TimeSpan(0, MQTT_COMMUNICATION_TIMEOUT_MINUTES, 0))
                                            .WithTlsOptions(tlsOptions)
                                            .Build();
                // A new cancellation source is created per attempt; OnDisconnected and ClearMqtt
                // dispose it.
                _cancellationTokenSource = new CancellationTokenSource(OverallConnectionTimeoutMs());
                connectResult = (await _mqttClient.ConnectAsync(options, cancellationToken: _cancellationTokenSource.Token)).ResultCode;
                if (connectResult != MqttClientConnectResultCode.Success) throw new MqttConnectingFailedException($"Connecting with MQTT server failed ({connectResult}).", null); // a refused connect is returned, no longer thrown
            }
            catch (MqttConnectingFailedException ex)
            {
                // NotAuthorized is shown to the user as the wrong-broker message; other refusal
                // codes pass their name as a message not shown to the user.
                string errorString = connectResult.ToString();
                //  "Wrong Backend configured"
                switch (connectResult)
                {
                    case MqttClientConnectResultCode.NotAuthorized:
                        ConnectionError(Resources.GATEWAY_WRONG_BROKER_TEXT, true);
                        break;
                    default:
                        ConnectionError(errorString, false);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log("ConnectToBroker: General Exception: " + ex.Message);
                if (ex.Message.Contains("see inner exception") && ex.InnerException != null)
                {
                    Log("Inner exception: " + ex.InnerException?.Message);
                }
                Log("Stack trace: " + ex.StackTrace);
                // When a commission was already Sent, a failed login after the gateway restarts is
                // passed to the commissioning logic, which may still report success from
                // CFG2RESULT.
                if (ProcessState == CommissioningState.Sent)
                {
                    HandleDisconnectForCommissioning();
                }
                else
                {
                    ConnectionError("Failed to log in to MQTT broker on gateway (general exception)");
                }
            }
        }

        /// <summary>
        /// The three MQTTnet events are wired to OnConnected, OnDisconnected and OnMessageReceived,
        /// which carry the connection flow onward.
        /// </summary>
        private void CreateMqttClient()
        {
            MqttClientFactory mqttFactory = new MqttClientFactory();
            _mqttClient = mqttFactory.CreateMqttClient();

            _mqttClient.ConnectedAsync += async e =>
            {
                await OnConnected(e);
            };

            _mqttClient.DisconnectedAsync += async e =>
            {
                await OnDisconnected(e);
            };

            _mqttClient.ApplicationMessageReceivedAsync += async e =>
            {
                await OnMessageReceived(e);
            };
        }



        /// <summary>
        /// Heartbeat is supported from 1.4 up to but not including 30000.0, or exactly 0.0: "1.5"
        /// passes, "0.9" fails, "30000.1" fails and "0.0" passes. The non-short-circuit operators
        /// evaluate every comparison.
        /// </summary>
        private bool FirmwareSupportsHeartbeat()
        {
            Version fwVersion = new Version(FirmwareVersion);
            bool supportsHeartbeat = (fwVersion >= MinReleaseFirmwareForHeartbeat & fwVersion < MaxReleaseFirmwareForHeartbeat)
                                     | fwVersion == DevelopmentFirmware;
            return supportsHeartbeat;
        }

        /// <summary>
        /// Topics are rebuilt from the current MAC address, so a message is recognised only when it
        /// matches this gateway. A STATUS message updates the stored status and hierarchy id,
        /// raises the status event (whose internal handler does the state changes) and is broadcast
        /// through MessagingCenter. A CFG2RESULT is broadcast, and during Commissioning it sets the
        /// success flag.
        /// </summary>
        private async Task OnMessageReceived(MqttApplicationMessageReceivedEventArgs e)
        {
            try
            {
                SetDebugInformation(string.Format("MQTT message received for topic {0}: {1} bytes", e.ApplicationMessage.Topic, e.ApplicationMessage.Payload.Length));
                string gatewayTopic = string.Format(GATEWAY_STATUS, _macAddress);
                string cfgstatusTopic = string.Format(GATEWAY_CFG2RESULT, _macAddress);

                if (e.ApplicationMessage.Topic == gatewayTopic)
                {
                    SetDebugInformation("Received gateway status");

                    _gatewayStatus = NGGatewayStatus.Deserialize(e.ApplicationMessage.Payload.ToArray());
                    DeviceHierarchyId = _gatewayStatus.VirtualID;
                    Log(string.Format("     Gateway UID: {0}", _gatewayStatus.GatewayHardwareID));
                    Log(string.Format("     Gateway time: {0}", _gatewayStatus.Timestamp));
                    Log(string.Format("     Gateway hardware version: {0}", _gatewayStatus.HardwareVersion));
                    Log(string.Format("     Gateway firmware version: {0}", _gatewayStatus.FirmwareVersion));
                    Log(string.Format("     Gateway firmware info: {0}", _gatewayStatus.FirmwareVersionString));
                    Log(string.Format("     Gateway internal temperature: {0}", _gatewayStatus.InternalTemperature));
                    // Flags are shown as 8-bit binary, so a status of 5 prints as 0b00000101,
                    // followed by their text with line breaks turned into slashes.
                    Log(string.Format("     Gateway status: 0b{0} [{1}]",
                                                            Convert.ToString((int)_gatewayStatus.GatewayStatus, 2).PadLeft(8, '0'),
                                                            GatewayAdvert.GatewayStatusText((GatewayAdvert.GatewayStatus)_gatewayStatus.GatewayStatus)
                                                                         .Replace(Environment.NewLine," / ")));

                    OnRaiseGatewayStatusEvent(new GatewayStatusEventArgs(_gatewayStatus));
                    MessagingCenter.Send(this, GATEWAY_STATUS_UPDATE_MESSAGE, _gatewayStatus);
                }
                else if (e.ApplicationMessage.Topic == cfgstatusTopic)
                {
                    SetDebugInformation("CFG2RESULT: Received gateway config2 status");

                    _config2Result = NextGenerationDataService.Gateway.GatewayMessages.NGGatewayConfigurationResult.Deserialize(e.ApplicationMessage.Payload.ToArray());
                    Log(string.Format("     config2 status - CRC: {0}", _config2Result.CRC));
                    Log(string.Format("     config2 status - Status code: {0}", _config2Result.Code));
                    Log(string.Format("     config2 status - Status text: {0}", _config2Result.Reason));

                    MessagingCenter.Send(this, GATEWAY_CFGSTATUS_UPDATE_MESSAGE, _config2Result);


                    if (State == GatewayCommsState.Commissioning)
                    {
                        // Success needs both code 0 and the CRC of the configuration that was
                        // sent. A failure is reported at once with the gateway's reason; a success
                        // is not reported here but waits for the next STATUS, a disconnect or the
                        // timer.
                        _commissioningSuccessful = _config2Result.Code == 0 & _config2Result.CRC == _newCommissioningCRC;
                        if (!_commissioningSuccessful)
                        {
                            InvokeCommissioningEventHandler(new SuccessEventArgs(_bluetooth.ConnectedDevice, false, SuccessEventArgs.INVALID_CONFIGURATION_CRC, StatusCodeString(_config2Result)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("Error in message handler for topic [{0}]: {1}", e.ApplicationMessage.Topic, ex.Message);
                ErrorInfo = msg;
                // A handler error only tears the connection down while Connecting; later it is
                // just logged.
                if (State == GatewayCommsState.Connecting)
                {
                    await DisconnectBrokerConnectionAsync("Client_MqttMsgPublishReceived");
                    ConnectionError("Disconnecting from gateway on error: " + msg, false);
                }
            }
        }

        /// <summary>
        /// Clears the retry and closing flags for the new session, then publishes SETTIME before
        /// subscribing to the gateway topics. _subscribed is only true once SubscribeASync has
        /// returned, which DataSentSuccess uses to decide when to log that it is waiting for
        /// status.
        /// </summary>
        private async Task OnConnected(MqttClientConnectedEventArgs e)
        {
            ProgressInformation = "MQTT client connected";
            SetDebugInformation(string.Format("{0}: {1}", ProgressInformation, e.ConnectResult.ReasonString));

            _mqttConnected = true;
            _mqttRetried = false;
            _mqttClientClosing = false;
            _disconnectMsgReceived = false;
            await GatewaySetTime();
            await SubscribeASync();
            ProgressInformation = "Waiting for gateway status";
            Log(string.Format("Subscribed? {0}", _subscribed));
        }

        /// <summary>
        /// A disconnect while Connecting is retried once after 5 s; a retry that throws is mapped
        /// to a user-facing error from the result code. In any other state the session is closing:
        /// after commissioning it reconnects BLE or the tunnel to read the result, and otherwise it
        /// marks the link Disconnecting and tears down the remaining layers.
        /// </summary>
        private async Task OnDisconnected(MqttClientDisconnectedEventArgs e)
        {
            Log(string.Format("MQTTnet.OnDisconnected: State = {0}, Tunnel state = {1}", State, TunnelState));
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = null;
            if (State == GatewayCommsState.Connecting)
            {
                if (!_mqttRetried)
                {
                    //  Disconnection event received before connection established - persistent issue on iOS
                    await Task.Delay(TimeSpan.FromSeconds(5));
                    try
                    {
                        await ConnectToBroker();
                    }
                    catch
                    {
                        _mqttRetried = true;
                    }
                }

                // With _mqttRetried set, each result code maps to a message shown to the user;
                // other codes show the broker's reason string.
                if (_mqttRetried)
                {
                    _mqttRetried = true;
                    switch (e.ConnectResult.ResultCode)
                    {
                        //  Reported by iOS: IsAcknowledged [False] ReturnCode [BadCredentials]
                        case MqttClientConnectResultCode.BadUserNameOrPassword:
                            ConnectionError(Resources.GATEWAY_WRONG_BROKER_TEXT, true);
                            break;
                        case MqttClientConnectResultCode.NotAuthorized:
                            ConnectionError("Certificate validation failure", true);
                            break;
                        case MqttClientConnectResultCode.BadAuthenticationMethod:
                            ConnectionError(Resources.COMMUNICATION_ERROR_RESTART_APP, true);
                            break;
                        default:
                            Log(string.Format("MQTT login task completed but login failed: {0}", e.ConnectResult.ReasonString));
                            ConnectionError(e.ConnectResult.ReasonString, true);
                            break;
                    }
                }
            }
            else
            {
                Log(string.Format("MQTT client connection has been closed (state: {0})", State));
                // The completion source is created only once per closing; a background task
                // resolves it false after 5 s if TunnelDataWrittenEvent has not resolved it first.
                if (!_mqttClientClosing & _disconnectReceivedSource == null)
                {
                    Log("Creating _disconnectReceivedSource...");
                    _disconnectReceivedSource = new TaskCompletionSource<bool>();
                    using (CancellationTokenSource disconnectTimeoutSource = new CancellationTokenSource())
                    {
                        Task.Run(async () =>
                        {
                            await Task.Delay(TimeSpan.FromMilliseconds(5000), disconnectTimeoutSource.Token);
                            _disconnectReceivedSource?.TrySetResult(false);
                        });
                    }
                }
                _mqttClientClosing = true;
                if (State == GatewayCommsState.Commissioning|State == GatewayCommsState.ReconnectAfterCommissioning|State == GatewayCommsState.Connecting)
                {
                    // Commissioning turns into ReconnectAfterCommissioning here, which makes
                    // GatewayReadyEvent and EstablishConnection reopen the tunnel and log back in
                    // so the result can be read from the next STATUS.
                    if (State == GatewayCommsState.Commissioning)
                    {
                        Log("Reconnecting to gateway following commissioning...");
                        State = GatewayCommsState.ReconnectAfterCommissioning;
                    }
                    ClearMqtt();
                    SocketListener.Instance.CloseCurrentConnection();
                    _listenerStarted = SocketListener.Instance.IsListening();

                    if (!_bluetooth.IsConnected)
                    {
                        await _bluetooth.Connect(_bluetooth.ConnectedDevice);
                    }
                    else
                    {
                        await EstablishConnection();
                    }
                }
                else
                {
                    // Remembering an idle disconnect lets TunnelAndBleClosed raise the
                    // unexpected-closure error once teardown ends.
                    _disconnectedWhileIdle = State == GatewayCommsState.ConnectedAndIdle;
                    if (_disconnectedWhileIdle)
                    {
                        Log("_disconnectedWhileIdle");
                    }
                    State = GatewayCommsState.Disconnecting;
                    ClearMqtt();
                    Log("_disconnectReceivedSource: Wait");
                    _disconnectReceivedSource?.Task.Wait(TimeSpan.FromMilliseconds(5000));
                    Log(string.Format("_disconnectReceivedSource set? {0}", _disconnectReceivedSource?.Task.Result));
                    SocketListener.Instance.CloseCurrentConnection();
                    _listenerStarted = SocketListener.Instance.IsListening();
                    // ClearMqtt has cleared _mqttConnected, so this teardown skips the MQTT logout
                    // and goes to the tunnel disconnect packet or straight to closing the listener
                    // and BLE.
                    await DisconnectBrokerConnectionAsync("OnDisconnected", true);
                }
            }
        }

        /// <summary>
        /// With no tunnel, the retry count is reset and a connect packet sent without being
        /// awaited; its write callback resends any saved socket block, and the ConnectResult
        /// handler starts the broker login. With the tunnel already up, the broker login starts
        /// directly.
        /// </summary>
        private async Task EstablishConnection()
        {
            if (TunnelState != TunnelStates.Connected)
            {
                _tunnelConnectionAttempts = 0;
                SendTunnelConnectionPacket(TunnelReopenSentAfterCommissioning);
            }
            else
            {
                await ConnectToBroker();
            }
        }


        /// <summary>
        /// The same port is used for the MQTT client's server address, the local socket listener
        /// and the tunnel ConnectPacket.
        /// </summary>
        private int MQTTBrokerPort()
        {
            return 8883;
        }

        /// <summary>
        /// SSL policy errors and the certificate dates are only logged. The result rests only on
        /// whether the upper-cased subject contains the stored MAC address, so a certificate whose
        /// subject lacks this gateway's address is refused.
        /// </summary>
        private bool CertificateValidationHandler(MqttClientCertificateValidationEventArgs iContext)
        {
            Log("Validating gateway security certificate");
            if (iContext.SslPolicyErrors != SslPolicyErrors.None)
            {
                Log(string.Format("SSL Policy errors: {0}", iContext.SslPolicyErrors));
            }
            bool validMac = false;

            var fromserver = iContext.Certificate;

            var d = Convert.ToDateTime(fromserver.GetEffectiveDateString());
            string message = string.Format(d > DateTime.Now ? "Certificate not valid: {0}" : "Certificate effective date: {0}", d);
            Log(message);
            d = Convert.ToDateTime(fromserver.GetExpirationDateString());
            message = string.Format(d < DateTime.Now ? "Certificate expired: {0}" : "Certificate expiry: {0}", d);
            Log(message);

            var subject = fromserver.Subject;

            validMac = subject.ToUpper().Contains(_macAddress);
            ProgressInformation = validMac ? "Certificate OK" : "There is a problem with the certificate";
            Log(ProgressInformation);

            return validMac;
        }

        private string MqttClientUserName()
        {
            return DEFAULT_BROKER_USERNAME;
        }

        /// <summary>
        /// The single | makes GatewayIsCommissioned run even when reconnecting after commissioning,
        /// so its lookup of _virtualGateway always happens. A commissioned gateway with a known
        /// virtual gateway uses that configuration's broker password; otherwise the hash of the MAC
        /// bytes taken from the device's hardware ID is used.
        /// </summary>
        private string MqttClientPassword()
        {
            if (GatewayIsCommissioned() | State == GatewayCommsState.ReconnectAfterCommissioning)
            {
                byte[] brokerPasswordBytes;
                if (_virtualGateway != null)
                {
                    brokerPasswordBytes = System.Text.Encoding.UTF8.GetBytes(_virtualGateway.Configuration.NGMqttBrokerConfiguration.Password);
                }
                else
                {
                    brokerPasswordBytes = MacAddressUtils.MacAddressBytesFromGiud((Guid)_bluetooth.ConnectedDevice.HardwareId);
                }
                return GatewayPasswordHash.HashPassword(brokerPasswordBytes);
            }
            return GatewayPasswordHash.HashPassword(MacAddressUtils.MacAddressBytesFromGiud((Guid)_bluetooth.ConnectedDevice.HardwareId));
        }

        /// <summary>
        /// After a STATUS message the gateway counts as commissioned only if the has-configuration
        /// flag is set and the virtual ID is non-zero; before one, the advert decides. As a side
        /// effect it looks the virtual gateway up in the global route, and MqttClientPassword reads
        /// that field.
        /// </summary>
        private bool GatewayIsCommissioned()
        {
            bool commissioned = (_gatewayStatusReceived ? GatewayAdvert.FlagHasConfiguration2((GatewayAdvert.GatewayStatus)_gatewayStatus.GatewayStatus) & _gatewayStatus.VirtualID != 0
                                                        : _advert.IsCommissioned());
            if (commissioned)
            {
                var virtualGatewayId = _gatewayStatusReceived ? _gatewayStatus.VirtualID : _advert.VirtualID;
                _virtualGateway = Globals.Route.FindGatewayByVirtualId(virtualGatewayId);
            }
                
            return commissioned;
        }

        /// <summary>
        /// Also cancels any login still in progress. The disconnect completion source it clears is
        /// static, so this affects every instance.
        /// </summary>
        private void ClearMqtt()
        {
            _mqttConnected = false;
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = null;
            _mqttClientClosing = false;
            _mqttRetried = false;
            _disconnectReceivedSource = null;
        }

        /// <summary>
        /// Errors from the disconnect are logged and swallowed; the client's disconnect event,
        /// handled in OnDisconnected, drives what follows.
        /// </summary>
        internal async Task LogOutFromMqttBroker()
        {
            Log("Disconnecting from MQTT broker");
            try
            {
                await _mqttClient.DisconnectAsync();
            }
            catch (Exception e)
            {
                Log(string.Format("Exception thrown disconnecting MQTT client: {0}", e.Message));
                Log(string.Format("Exception thrown disconnecting MQTT client: {0}", ListInnerExceptions(e)));
            }
        }

        /// <summary>
        /// Gives the exception chain's type names joined by slashes, e.g. "AggregateException /
        /// SocketException".
        /// </summary>
        private string ListInnerExceptions(Exception e)
        {
            Exception thisException = e;
            var exceptions = thisException.GetType().Name;
            while (thisException != null)
            {
                thisException = thisException.InnerException;
                if (thisException != null)
                {
                    exceptions += " / " + thisException.GetType().Name;
                }
            }
            return exceptions;
        }

        internal bool ClientConnected()
        {
            return _mqttClient.IsConnected;
        }

        /// <summary>
        /// Both gateway topics go in one subscribe request with at-least-once delivery, each with
        /// the MAC address filled in.
        /// </summary>
        private async Task SubscribeASync()
        {
            var subscribeOptions = new MqttClientSubscribeOptions();
            foreach (var topic in ObserverTopics)
            {
                string path = string.Format(topic, _macAddress);
                SetDebugInformation(string.Format("     Subscribing to MQTT topic: {0}", path));
                subscribeOptions.TopicFilters.Add(new MqttTopicFilter
                {
                    Topic = path,
                    QualityOfServiceLevel = MqttQualityOfServiceLevel.AtLeastOnce
                });
            }
            
            await _mqttClient.SubscribeAsync(subscribeOptions, CancellationToken.None);
            _subscribed = true;
        }

        /// <summary>
        /// A one-shot handler: it unsubscribes itself and turns a failed notification write into a
        /// connection error.
        /// </summary>
        private void GatewayCharacteristicNotificationsSet(object sender, CharacteristicWriteEventArgs e)
        {
            _bluetooth.CharacteristicNotificationsSet -= GatewayCharacteristicNotificationsSet;
            if (!e.Success)
            {
                ConnectionError("Unable to set characteristic notifications");
            }
        }

        /// <summary>
        /// The handler removes itself, so a new one is needed per connect. Success starts the
        /// listener and tunnel. A failure reconnects BLE: with the counter starting at 0 and the
        /// test using &lt;=, attempts 1 to 4 pass (the last logs "4/3") and the next failure is
        /// reported. The .Result and .Wait calls block this handler's thread until the disconnect
        /// and reconnect calls return.
        /// </summary>
        private void GatewayMtuSet(object sender, MtuEventArgs e)
        {
            Log(string.Format("GatewayMtuSet: Success? {0}", e.Success));
            _bluetooth.DeviceMtuSetEvent -= GatewayMtuSet;
            if (e.Success)
            {
                InitiateListenerAndTunnel();
                _mtuSetAttempts = 0;
            }
            else
            {
                if (_mtuSetAttempts <= MAX_MTU_RETRIES_USING_RECONNECTION)
                {
                    _mtuSetAttempts++;
                    Log(string.Format("MTU retry using re-connection: attempt {0}/{1}", _mtuSetAttempts, MAX_MTU_RETRIES_USING_RECONNECTION));
                    var iPeripheral = _bluetooth.ConnectedDevice;
                    if (DisconnectBrokerConnectionAsync("GatewayMtuSet").Result)
                    {
                        EstablishBrokerConnectionAsync(iPeripheral).Wait();
                    }
                    else
                    {
                        ConnectionError($"Failed to reconnect following MTU set problem");
                    }
                }
                else
                {
                    ConnectionError(string.Format("Requested MTU is not granted (status {0})!", e.Error));
                }
            }
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so while connecting or already disconnecting nothing is
        /// started and false is returned.
        /// </summary>
        public async Task<bool> DisconnectGatewayAsync(string iSource = "")
        {
            return (!(State == GatewayCommsState.Disconnecting) && !(State == GatewayCommsState.Connecting)) && await DisconnectBrokerConnectionAsync(iSource);
        }

        /// <summary>
        /// A global session-closed completion source is created if none exists and resolved false
        /// after 5 s, unless TunnelAndBleClosed sets it true first. Teardown starts at the top open
        /// layer: MQTT logout if connected (OnDisconnected continues), otherwise the tunnel
        /// disconnect packet (TunnelClosedEvent continues), otherwise listener and BLE directly.
        /// True means a step was started; false means it threw.
        /// </summary>
        private async Task<bool> DisconnectBrokerConnectionAsync(string iSource="", bool iSilent=false)
        {
            string sourceInfo = string.IsNullOrEmpty(iSource) ? string.Empty : $" ({iSource})";
            SetDebugInformation("DisconnectBrokerConnectionAsync" + sourceInfo);
            if (!iSilent)
            {
                ProgressInformation = "Disconnecting from gateway";
            }

            try
            {
                if (Globals.LastCommunicationSessionClosed == null)
                {
                    Globals.LastCommunicationSessionClosed = new TaskCompletionSource<bool>();
                    _disconnectionCancellationSource = new CancellationTokenSource();
                    Task.Run(async () =>
                    {
                        await Task.Delay(TimeSpan.FromMilliseconds(5000), _disconnectionCancellationSource.Token);
                        Globals.LastCommunicationSessionClosed.SetResult(false);
                        _disconnectionCancellationSource?.Dispose();
                    });
                }

                State = GatewayCommsState.Disconnecting;
                if (_mqttConnected)
                {
                    SetDebugInformation("Logging out of MQTT...");
                    await LogOutFromMqttBroker();
                    return true;
                }
                else if (TunnelState == TunnelStates.Connected)
                {
                    await SendTunnelDisconnectionPacket(TunnelClosedEvent);
                    return true;
                }
                else
                {
                    await CloseListenerAndBluetooth(BleClosedCompleted);
                    return true;
                }
            }
            catch (Exception e)
            {
                SetDebugInformation($"DisconnectBrokerConnectionAsync: {e.Message}{Environment.NewLine}{e.StackTrace}{Environment.NewLine}");
                return false;
            }
        }

        private void BleClosedCompleted(object sender, SuccessEventArgs e)
        {
            Log("BleClosedCompleted");
        }

        /// <summary>
        /// The listener's current connection is closed first. With BLE connected, the disconnect is
        /// marked as requested and the callback is left for GatewayDisconnectedEvent to run;
        /// without BLE, the same final cleanup happens here and the callback runs at once. Either
        /// way the callback is invoked once.
        /// </summary>
        private async Task CloseListenerAndBluetooth(EventHandler<SuccessEventArgs> iBleClosedCompletedEvent)
        {
            if (_listenerStarted)
            {
                SetDebugInformation("Resetting listener socket...");
                SocketListener.Instance.CloseCurrentConnection();
                _listenerStarted = SocketListener.Instance.IsListening();
            }
            else
            {
                SetDebugInformation($"{nameof(SocketListener)}: Not listening");
            }

            if (_bluetooth.IsConnected)
            {
                SetDebugInformation("Disconnecting BLE...");
                _manualDisconnect = true;
                _bleClosedCompletedEvent = iBleClosedCompletedEvent;
                await _bluetooth.Disconnect();
            }
            else
            {
                _bleClosedCompletedEvent = null;
                State = GatewayCommsState.NotConnected;
                _bluetooth.UnhookEvents();
                iBleClosedCompletedEvent?.Invoke(this, new SuccessEventArgs(_bluetooth.ConnectedDevice, true, 0));
            }
        }

        private void SocketListenerRestarted(object sender, SocketListener.ListenerSuccessEventArgs e)
        {
            Log(string.Format("CloseListenerAndBluetooth -> SocketListenerRestarted? {0}", e.Success));
        }

        /// <summary>
        /// Added to the status event by Connect, this handler turns STATUS messages into state
        /// changes. During Commissioning or Decommissioning (except Update) they are ignored, since
        /// the result is read after the link reconnects. Otherwise the link becomes idle, the
        /// connection timer stops and the heartbeat starts.
        /// </summary>
        private void GatewayCommunications_RaiseGatewayStatusEvent(object sender, GatewayStatusEventArgs e)
        {
            SetDebugInformation("GatewayCommunications_RaiseGatewayStatusEvent");
            ReadStatus = (GatewayAdvert.GatewayStatus)_gatewayStatus.GatewayStatus;
            SetDebugInformation(string.Format("Gateway status information has been received: HW ID [{0}] status [{1}] Configuration2CRC [{2}] Virtual ID {3}",
                                                    _gatewayStatus.GatewayHardwareID,
                                                    ReadStatus,
                                                    _gatewayStatus.Configuration2CRC,
                                                    _gatewayStatus.VirtualID));
            SetDebugInformation(string.Format("Connection status: backend [{0}]; connection type [{1}]; wired connection status [{2}]; wireless connection status [{3}]; mobile connection status [{4}]",
                                                    _gatewayStatus.NGBackendStatus.StatusMessage,
                                                    _gatewayStatus.NGNetworkStatus.ConnectionType,
                                                    _gatewayStatus.NGNetworkStatus.WiredConnectionStatus,
                                                    _gatewayStatus.NGNetworkStatus.WifiConnectionStatus,
                                                    _gatewayStatus.NGNetworkStatus.MobileStatus));
            if ((State == GatewayCommsState.Decommissioning || State == GatewayCommsState.Commissioning) & _commissioningType != CommissionType.Update)
            {
                SetDebugInformation(string.Format("Ignoring incoming gateway status as it is not relevant in {0}", State == GatewayCommsState.Commissioning ? "commissioning" : "decommissioning"));
                return;
            }
            State = GatewayCommsState.ConnectedAndIdle;
            _gatewayStatusReceived = true;
            StopConnectionTimer();
            StartHeartbeatTimer();

            // A waiting request is judged by the status: no missing-configuration flag and the
            // expected virtual ID, plus the expected CRC for Commissioning only, so an Update does
            // not check the CRC. The first failing status is skipped once, as it may predate the
            // change: a status still showing the old CRC raises _statusAttempts from 0 to 1 and
            // returns, and the next status decides.
            if (_commissionEventHandler != null)
            {
                StopCommissionTimer();
                bool iCommissioning = _commissioningType == CommissionType.Commissioning;
                SetDebugInformation(string.Format("Checking results of {0}", _commissioningType));

                GatewayAdvert.GatewayStatus gatewayStatusFlags = (GatewayAdvert.GatewayStatus)_gatewayStatus.GatewayStatus;
                bool commissioningSuccessful = !gatewayStatusFlags.HasFlag(GatewayAdvert.GatewayStatus.MissingOrInvalidConfiguration2)
                                               & _gatewayStatus.VirtualID == _virtualGateway.Configuration.VirtualID;

                if (iCommissioning)
                {
                    commissioningSuccessful &= _gatewayStatus.Configuration2CRC == _newCommissioningCRC;
                }

                if (!commissioningSuccessful & _statusAttempts == 0)
                {
                    SetDebugInformation(string.Format("Waiting for next status as this indicates failure and might be from before commissioning ({0})", _statusAttempts));
                    _statusAttempts++;
                    return;
                }

                if (commissioningSuccessful)
                {
                    ProcessState = CommissioningState.Confirmed;

                    ProgressInformation = string.Format("The gateway [{0}] has been successfully {1}", _macAddress, NameCommissioningType(_commissioningType));
                    Log(string.Format("{0}: Hierarchy ID set to {1}; CRC {2}", ProgressInformation, _gatewayStatus.VirtualID, _newCommissioningCRC));
                    InvokeCommissioningEventHandler(new SuccessEventArgs(_bluetooth.ConnectedDevice, true, 0));
                }
                else
                {
                    string msg = string.Format("The gateway [{0}] has NOT been successfully {1}", _macAddress, NameCommissioningType(_commissioningType));
                    ErrorInfo = msg;
                    Log(string.Format("{0}: Hierarchy ID is {1}, should be {2}; CRC is {3}, should be {4}",
                                                    msg,
                                                    _gatewayStatus.VirtualID, _virtualGateway.Configuration.VirtualID,
                                                    _gatewayStatus.Configuration2CRC, _newCommissioningCRC));
                    InvokeCommissioningEventHandler(new SuccessEventArgs(_bluetooth.ConnectedDevice, false, SuccessEventArgs.FAILURE_MESSAGE_SENDING));
                }
                State = GatewayCommsState.ConnectedAndIdle;
            }
        }

        /// <summary>
        /// Gives the past-tense word used in the result messages; Update and any unlisted value
        /// give "updated".
        /// </summary>
        private object NameCommissioningType(CommissionType iCommissioningType)
        {
            switch (iCommissioningType)
            {
                case CommissionType.Commissioning:
                    return "commissioned";
                case CommissionType.Decommissioning:
                    return "decommissioned";
                default:
                    return "updated";
            }
        }

        /// <summary>
        /// Runs when the connect packet has been written, not when the gateway accepts it. A socket
        /// block saved while the tunnel was down is replayed and forgotten; a failed write goes to
        /// the commissioning handler with the GATT status and message.
        /// </summary>
        private void TunnelReopenSentAfterCommissioning(object sender, CharacteristicWriteEventArgs e)
        {
            Log(string.Format("TunnelReopenSentAfterCommissioning: success? {0}. {1} bytes written", e.Success, e.NumberOfBytesWritten));
            if (e.Success)
            {
                if (_listenerData != null)
                {
                    Log(string.Format("Resending {0} bytes to tunnel", _listenerData.Packet.Length));
                    SocketListener_DataReceived(this, _listenerData);
                    _listenerData = null;
                }
            }
            else
            {
                Log("TunnelReopenSentAfterCommissioning failed: invoking _commissionEventHandler");
                InvokeCommissioningEventHandler(new SuccessEventArgs(_bluetooth.ConnectedDevice, e.Success, e.Status, e.Message));
            }
        }

        /// <summary>
        /// The listener shares the broker port number. The tunnel connect is still sent when the
        /// listener fails to start; ConnectionError has reported that by then.
        /// </summary>
        private void InitiateListenerAndTunnel()
        {
            _listenerStarted = InitialiseListener(MQTTBrokerPort());
            if (!_listenerStarted)
            {
                ConnectionError(Resources.COMMUNICATION_ERROR_RESTART_APP, true);
            }
            if (TunnelState != TunnelStates.Connected)
            {
                _tunnelConnectionAttempts = 0;
                SendTunnelConnectionPacket(TunnelConnectionResponse);
            }
        }

        /// <summary>
        /// A successful write is only logged with the current subscriber counts; the gateway's
        /// acceptance arrives later as a ConnectResult in Bluetooth_DataReceivedEvent.
        /// </summary>
        private void TunnelConnectionResponse(object sender, CharacteristicWriteEventArgs e)
        {
            if (e.Success)
            {
                Log(string.Format("TunnelConnectionResponse: Success [in sending the packet]. {0} bytes sent. ", e.NumberOfBytesWritten) +
                                        string.Format("_bluetooth.DataReceivedEvent has {0} subscribers.", _bluetooth.DataReceivedEventCount()) +
                                        string.Format("Socket listener event has {0} listeners.", SocketListener.Instance.DataEventCount()));
            }
            else
            {
                ConnectionError(string.Format("Unable to send connection packet to gateway. GATT status returned: {0}", e.Status));
            }
        }
        
        /// <summary>
        /// The tunnel counts as closed only when the write succeeded, but _disconnectMsgReceived is
        /// set either way, which TunnelDataWrittenEvent reports to the disconnect completion
        /// source. Listener and BLE are then closed without awaiting, with TunnelAndBleClosed as
        /// the final callback.
        /// </summary>
        private void TunnelClosedEvent(object sender, CharacteristicWriteEventArgs e)
        {
            if (e.Success)
            {
                SetDebugInformation("Tunnel successfully disconnected");
                TunnelState = TunnelStates.NotConnected;
                StopHeartbeatTimer();
            }

            _disconnectMsgReceived = true;
            _ = CloseListenerAndBluetooth(TunnelAndBleClosed);
        }

        /// <summary>
        /// Resolves the global session-closed source with true. When reached from
        /// GatewayDisconnectedEvent, State is already NotConnected, so only the flag set by
        /// OnDisconnected can trigger the error; when called directly while idle, State triggers
        /// it.
        /// </summary>
        private void TunnelAndBleClosed(object sender, SuccessEventArgs e)
        {
            Log("TunnelAndBleClosed");
            Globals.LastCommunicationSessionClosed?.TrySetResult(true);
            if (State == GatewayCommsState.ConnectedAndIdle)
            {
                _disconnectedWhileIdle = true;
            }
            if (_disconnectedWhileIdle)
            {
                //  Before event handler removed and event subscription closed...
                ConnectionError("Unexpected closure while idle", true);
                return;
            }
        }

        private async Task SendTunnelConnectionPacket(EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent)
        {
            Log(string.Format("SendTunnelConnectionPacket: TunnelState = {0}", TunnelState));
            if (TunnelState == TunnelStates.Connecting)
            {
                return;
            }
            TunnelState = TunnelStates.Connecting;
            _tunnelPacketList?.Clear();
            ConnectPacket connectPacket = new ConnectPacket
            {
                Address = LOCAL_HOST,
                Port = (uint)MQTTBrokerPort()
            };
            Packet packet = new Packet
            {
                Connect = connectPacket
            };

            var payload = new byte[packet.CalculateSize()];
            using (var output = new CodedOutputStream(payload))
            {
                packet.WriteTo(output);
            }
            await _bluetooth.SendBytesToService(payload, iDataWrittenEvent);
        }

        /// <summary>
        /// Sent whatever the tunnel state; the reason text is fixed.
        /// </summary>
        private async Task SendTunnelDisconnectionPacket(EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent)
        {
            Log(string.Format("SendTunnelDisconnectionPacket: TunnelState = {0}", TunnelState));
            DisconnectPacket disconnectPacket = new DisconnectPacket
            {
                Reason = "Normal closure from app"
            };
            Packet packet = new Packet
            {
                Disconnect = disconnectPacket
            };

            var payload = new byte[packet.CalculateSize()];
            using (var output = new CodedOutputStream(payload))
            {
                packet.WriteTo(output);
            }
            await _bluetooth.SendBytesToService(payload, iDataWrittenEvent);
        }

        /// <summary>
        /// Requires an MQTT session, otherwise INVALID_HIERARCHY is reported. An exception from
        /// building the key reaches WriteCommissioningData's catch while State is Commissioning and
        /// is reported as a sending failure. The configuration is published exactly-once and not
        /// retained; on success the handler, a 120 s timer and ProcessState Sent are set, and the
        /// result arrives later through CFG2RESULT, STATUS, a disconnect or the timer.
        /// </summary>
        private async Task<bool> CommissionGateway(NGGateway iGateway, EventHandler<SuccessEventArgs> iSuccessEventHandler)
        {
            SetDebugInformation("Attempting to send configuration to gateway...");
            State = GatewayCommsState.Commissioning;
            _virtualGateway = iGateway;
            _statusAttempts = 0;

            if (!_mqttConnected)
            {
                iSuccessEventHandler?.Invoke(this, new SuccessEventArgs(_bluetooth.ConnectedDevice, false, SuccessEventArgs.INVALID_HIERARCHY));
                return false;
            }
            Guid guid = new Guid(iGateway.Configuration.NGMeshConfiguration.EncryptionKey);
            if (guid.ToByteArray().Length != ENCRYPTION_KEY_BYTES)
            {
                ProgressInformation = string.Format("Mesh encryption key is of the incorrect length! Key is {0} bytes; should be {1} bytes",
                                        iGateway.Configuration.NGMeshConfiguration.EncryptionKey.Length,
                                        ENCRYPTION_KEY_BYTES);
                throw new Exception(ProgressInformation);
            }
            // The expected CRC is kept for comparison with both CFG2RESULT and the next STATUS.
            _newCommissioningCRC = iGateway.Configuration.GatewayConfiguration2CRC;
            SetDebugInformation(string.Format("Commissioning CRC: {0}",_newCommissioningCRC));
            LogConfig2Details(iGateway);

            string topic = string.Format(COMMISSION_GATEWAY, _macAddress);
            var frame = iGateway.Config2.WriteProtoFrameToBuffer();
            //  Below concentrates on quality of service when connected but not when retained vs when sending.  Keep at 2 AFAIK.
            var message = new MqttApplicationMessageBuilder()
                                            .WithTopic(topic)
                                            .WithPayload(frame)
                                            .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.ExactlyOnce)
                                            .WithRetainFlag(false)
                                            .Build();
            MqttClientPublishResult publishResult = await _mqttClient.PublishAsync(message);

            if (publishResult.ReasonCode == MqttClientPublishReasonCode.Success)
            {
                // A publish without a packet identifier is recorded under 0; an identifier already
                // present has its topic replaced.
                _commissionMessageId = publishResult.PacketIdentifier ?? 0;
                if (_publishedMessages.ContainsKey(_commissionMessageId))
                {
                    _publishedMessages[_commissionMessageId] = topic;
                }
                else
                {
                    _publishedMessages.Add(_commissionMessageId, topic);
                }
                ProgressInformation = string.Format("Commissioning data has been sent to the gateway [{0}] (message ID {1})", _macAddress, _commissionMessageId);
                SetDebugInformation(ProgressInformation);
                _commissionEventHandler = iSuccessEventHandler;
                StartCommissionTimer(OVERALL_COMMISSION_TIMEOUT_MS);
                // With no fresh status, GatewayIsCommissioned and the broker password fall back to
                // the advert until the next STATUS arrives.
                _gatewayStatusReceived = false;
                ProcessState = CommissioningState.Sent;
                return true;
            }
            ProcessState = CommissioningState.Failed;
            Log(string.Format("There was an error sending the COMMISSION message: {0} {1}", publishResult.ReasonCode, publishResult.ReasonString));
            return false;
        }

        /// <summary>
        /// The configuration is logged field by field, with the user id as hex; network types other
        /// than the three listed log nothing beyond the connection type.
        /// </summary>
        private void LogConfig2Details(NGGateway iGateway)
        {
            var theGateway = iGateway.Configuration.WriteToFrame();
            SetDebugInformation(string.Format("VIRTUALID {0}", theGateway.VIRTUALID));
            SetDebugInformation(string.Format("USERID {0}", HexValues(theGateway.USERID.ToByteArray())));
            SetDebugInformation(string.Format("TIMESTAMP {0}", theGateway.TIMESTAMP));
            SetDebugInformation(string.Format("LOCATIONSTRING {0}", theGateway.LOCATIONSTRING));
            SetDebugInformation(string.Format("GATEWAYNAME {0}", theGateway.GATEWAYNAME));
            SetDebugInformation(string.Format("BACKEND ADDRESS1 {0}", theGateway.BackendConfiguration.ADDRESS1));
            SetDebugInformation(string.Format("BACKEND ADDRESS2 {0}", theGateway.BackendConfiguration.ADDRESS2));
            SetDebugInformation(string.Format("BACKEND PORT {0}", theGateway.BackendConfiguration.PORT));
            SetDebugInformation(string.Format("NTP ADDRESS 1 {0}", theGateway.NtpConfiguration.ADDRESS1));
            SetDebugInformation(string.Format("NTP ADDRESS 2 {0}", theGateway.NtpConfiguration.ADDRESS2));
            SetDebugInformation(string.Format("LOCAL CONNECTION TYPE {0}", iGateway.Configuration.NGNetworkConfiguration.ConnectionType));
            switch (iGateway.Configuration.NGNetworkConfiguration.ConnectionType)
            {
                case NextGenerationDataService.NGEnums.NetworkType.WIRED:
                    SetDebugInformation(string.Format("NETWORK ADDRESSING METHOD {0}", theGateway.NetworkConfiguration.IPADDRESSINGMETHOD));
                    if (theGateway.NetworkConfiguration.IPADDRESSINGMETHOD == Networkconfiguration.NetworkConfiguration.Types.ENUM_IP_ADDRESSING_METHOD.StaticIp)
                    {
                        SetDebugInformation(string.Format("IP ADDRESS {0}", iGateway.Configuration.NGNetworkConfiguration.IPAddress));
                    }
                    break;
                case NextGenerationDataService.NGEnums.NetworkType.WIFI:
                    SetDebugInformation(string.Format("WIFI SSID {0}", theGateway.NetworkConfiguration.WIFISSID));
                    break;
                case NextGenerationDataService.NGEnums.NetworkType.MOBILE:
                    SetDebugInformation(string.Format("MOBILE USER NAME {0}", theGateway.NetworkConfiguration.MOBILEUSERNAME));
                    break;

            }

            SetDebugInformation("Minimum firmware version: " + theGateway.MinFwVersion);
            SetDebugInformation(string.Format("Minimum hardware version: {0}", theGateway.MinHwVersion));

        }

        /// <summary>
        /// The command is published exactly-once with no payload. On success the disconnect is
        /// marked as requested, the thread blocks for 2 s, teardown starts silently, and
        /// HandleDisconnectForCommissioning then reports success at once for the decommission. As
        /// GatewayDisconnectedEvent sees a requested disconnect, it does not report a second time,
        /// and the timer later finds no handler.
        /// </summary>
        private async Task<bool> DecommissionGateway(EventHandler<SuccessEventArgs> iSuccessEventHandler)
        {
            SetDebugInformation("Attempting to decommission gateway...");
            State = GatewayCommsState.Decommissioning;
            _statusAttempts = 0;
            if (!_mqttConnected)
            {
                iSuccessEventHandler?.Invoke(this, new SuccessEventArgs(_bluetooth.ConnectedDevice, false, SuccessEventArgs.INVALID_HIERARCHY));
                return false;
            }
            string topic = string.Format(DECOMMISSION_GATEWAY, _macAddress);
            var message = new MqttApplicationMessageBuilder()
                                        .WithTopic(topic)
                                        .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.ExactlyOnce)
                                        .WithRetainFlag(false)
                                        .Build();
            MqttClientPublishResult publishResult = await _mqttClient.PublishAsync(message);

            if (publishResult.ReasonCode == MqttClientPublishReasonCode.Success)
            {
                _commissionMessageId = publishResult.PacketIdentifier ?? 0;
                if (_publishedMessages.ContainsKey(_commissionMessageId))
                {
                    _publishedMessages[_commissionMessageId] = topic;
                }
                else
                {
                    _publishedMessages.Add(_commissionMessageId, topic);
                }

                ProgressInformation = string.Format("Decommissioning command has been sent to the gateway [{0}] (message ID {1})", _macAddress, _commissionMessageId);
                SetDebugInformation(ProgressInformation);

                _commissionEventHandler = iSuccessEventHandler;
                StartCommissionTimer(OVERALL_DECOMMISSION_TIMEOUT_MS);
                _gatewayStatusReceived = false;
                Log("DECOMMISSION message has been delivered to the gateway");

                ProgressInformation = string.Format("The gateway [{0}] has been successfully decommissioned", _macAddress);
                State = GatewayCommsState.Decommissioning;
                ProcessState = CommissioningState.Sent;

                _manualDisconnect = true;
                Thread.Sleep(2000);
                await DisconnectBrokerConnectionAsync("DECOMMISSION message published", iSilent: true);
                HandleDisconnectForCommissioning();
                
                return true;
            }
            ProcessState = CommissioningState.Failed;
            Log(string.Format("There was an error sending the DECOMMISSION message: {0} {1}", publishResult.ReasonCode, publishResult.ReasonString));
            return false;
        }

        /// <summary>
        /// One-shot timer; a new one is created for every request.
        /// </summary>
        private void StartCommissionTimer(int iTimeOutMs)
        {
            SetDebugInformation("Starting commissioning timer...");
            _commissionTimer = new Timer(iTimeOutMs)
            {
                AutoReset = false
            };
            _commissionTimer.Elapsed += CommissionTimer_Elapsed;
            _commissionTimer.Start();
        }

        private void StopCommissionTimer()
        {
            SetDebugInformation("Stopping commissioning timer...");
            _commissionTimer.Elapsed -= CommissionTimer_Elapsed;
            _commissionTimer.Stop();
        }

        /// <summary>
        /// Fires only if no other path has reported. The result is taken from the CFG2RESULT flag,
        /// with INVALID_CONFIGURATION_CRC as the code when the flag is false.
        /// </summary>
        private void CommissionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            SetDebugInformation(string.Format("Commissioning timer elapsed event has fired. Commissioning successful? {0}",_commissioningSuccessful));
            StopCommissionTimer();
            if (_commissionEventHandler == null)
            {
                SetDebugInformation("_CommissionTimer_Elapsed: _commissionEventHandler is null!");
                return;
            }
            InvokeCommissioningEventHandler(new SuccessEventArgs(_bluetooth.ConnectedDevice, _commissioningSuccessful, _commissioningSuccessful ? 0 : SuccessEventArgs.INVALID_CONFIGURATION_CRC));
        }

        /// <summary>
        /// Two upper-case hex digits per byte with no separator, so {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        private string HexValues(byte[] iData)
        {
            string logString = string.Empty;
            foreach (var value in iData)
            {
                logString += string.Format("{0:X2}", value);
            }
            return logString;
        }

        /// <summary>
        /// The timestamp is the current UTC time as DateTime ticks, 100 ns units since year 1. A
        /// failed publish also sets ProcessState to Failed.
        /// </summary>
        private async Task<bool> GatewaySetTime()
        {
            SetDebugInformation("Sending SETTIME message to gateway...");
            if (!_mqttConnected)
            {
                return false;
            }
            string topic = string.Format(SET_TIME_GATEWAY, _macAddress);
            Settime.SetTime time = new Settime.SetTime()
            {
                TIMESTAMP = DateTime.Now.ToUniversalTime().Ticks
            };
            byte[] frame = time.WriteProtoFrameToBuffer();
            var message = new MqttApplicationMessageBuilder()
                                        .WithTopic(topic)
                                        .WithPayload(frame)
                                        .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.ExactlyOnce)
                                        .WithRetainFlag(false)
                                        .Build();
            MqttClientPublishResult publishResult = await _mqttClient.PublishAsync(message);

            if (publishResult.ReasonCode == MqttClientPublishReasonCode.Success)
            {
                ushort packetIdentifier = publishResult.PacketIdentifier ?? 0;
                if (_publishedMessages.ContainsKey(packetIdentifier))
                {
                    _publishedMessages[packetIdentifier] = topic;
                }
                else
                {
                    _publishedMessages.Add(packetIdentifier, topic);
                }
                ProgressInformation = string.Format("Set time command has been sent to the gateway [{0}] (message ID {1})", _macAddress, packetIdentifier);
                SetDebugInformation(ProgressInformation);
                return true;
            }

            ProcessState = CommissioningState.Failed;
            Log(string.Format("There was an error sending the SETTIME message: {0} {1}", publishResult.ReasonCode, publishResult.ReasonString));
            return false;
        }

        /// <summary>
        /// Starts only when none is running, so repeated STATUS messages do not stack timers. The
        /// timer is one-shot and restarted by its own handler; _connectionStart is kept for the
        /// duration shown in each heartbeat log.
        /// </summary>
        private void StartHeartbeatTimer()
        {
            if (FirmwareSupportsHeartbeat())
            {
                if (_heartbeatTimer == null)
                {
                    SetDebugInformation("Starting tunnel heartbeat timer...");
                    _heartbeatTimer = new Timer(TUNNEL_HEARTBEAT_INTERVAL_MS)
                    {
                        AutoReset = false
                    };
                    _heartbeatTimer.Elapsed += HeartbeatTimer_Elapsed;
                    _heartbeatTimer.Start();
                    _connectionStart = DateTime.Now;
                }
            }
            else
            {
                SetDebugInformation($"Firmware version {FirmwareVersion} does not support tunnel heartbeat");
            }
        }

        private void StopHeartbeatTimer()
        {
            if (_heartbeatTimer != null)
            {
                SetDebugInformation("Stopping tunnel heartbeat timer...");
                _heartbeatTimer.Elapsed -= HeartbeatTimer_Elapsed;
                _heartbeatTimer.Stop();
                _heartbeatTimer = null;
            }
        }

        /// <summary>
        /// A heartbeat goes out only when the link is idle and is not awaited. The timer is
        /// restarted while the connection and tunnel are up and stopped otherwise, so the heartbeat
        /// ends with the tunnel.
        /// </summary>
        private void HeartbeatTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            SetDebugInformation("Tunnel heartbeat timer elapsed event has fired");

            if (FirmwareSupportsHeartbeat())
            {
                if (ConnectionIdle())
                {
                    _heartbeatTimerCount++;
                    SetDebugInformation(string.Format("Sending tunnel heartbeat packet #{0} at {1}", _heartbeatTimerCount, DateTime.Now.ToString("HH:mm:ss")));
                    HeartbeatPacket heartbeatPacket = new HeartbeatPacket();

                    Packet packet = new Packet
                    {
                        Heartbeat = heartbeatPacket
                    };

                    var payload = new byte[packet.CalculateSize()];
                    using (var output = new CodedOutputStream(payload))
                    {
                        packet.WriteTo(output);
                    }
                    _bluetooth.SendBytesToService(payload, HeartbeatPacketSent);
                }
                else
                {
                    SetDebugInformation($"Heartbeat not sent during activity [{State}]");
                }

                if (ConnectionMade() && TunnelState == TunnelStates.Connected)
                {
                    _heartbeatTimer.Start();
                }
                else
                {
                    StopHeartbeatTimer();
                }
            }
        }

        private bool ConnectionIdle()
        {
            // Idle means every layer is up and no command or teardown is running; commands and
            // heartbeats are only sent in this state.
            return ConnectionMade() && TunnelState == TunnelStates.Connected && State == GatewayCommsState.ConnectedAndIdle;
        }

        private void HeartbeatPacketSent(object sender, CharacteristicWriteEventArgs e)
        {
            // Duration is measured from when the heartbeat timer started, e.g. 00:01:25.
            TimeSpan timeOpen = DateTime.Now.Subtract(_connectionStart);
            SetDebugInformation(string.Format("Tunnel heartbeat packet sent? {0} status {1}. Connection duration {2}", e.Success, e.Status, timeOpen.ToString(@"hh\:mm\:ss")));
        }

        /// <summary>
        /// Codes 1 to 4 map to resource texts, 0 and null give an empty string, and any other code
        /// returns the reason text sent by the gateway.
        /// </summary>
        public static string StatusCodeString(NGGatewayConfigurationResult iConfig2Result)
        {
            if (iConfig2Result == null)
            {
                return string.Empty;
            }
            switch (iConfig2Result.Code)
            {
                case 0:
                    return string.Empty;
                case 1:
                    return Resources.CFG2RESULT_REJECTED;
                case 2:
                    return Resources.CFG2RESULT_CERTIFICATE_ISSUE;
                case 3:
                    return Resources.CFG2RESULT_FW_ISSUE;
                case 4:
                    return Resources.CFG2RESULT_HW_ISSUE;
                default:
                    return iConfig2Result.Reason;
            }
        }

        #endregion
        #region Private attributes

        /// <summary>
        /// Static backing field aside, the tunnel moves NotConnected, Connecting, Connected and
        /// back, driven by connect results and disconnect packets.
        /// </summary>
        private enum TunnelStates { NotConnected, Connecting, Connected };
        /// <summary>
        /// The session state drives how every BLE, MQTT and timer event is read; the commissioning
        /// states make disconnects and status messages part of checking a result.
        /// </summary>
        private enum GatewayCommsState 
        { 
            NotConnected,
            Connecting,
            ConnectedAndIdle,
            Disconnecting,
            Commissioning,
            ReconnectAfterCommissioning,
            Decommissioning
        };

        /// <summary>
        /// These names are the MessagingCenter message keys under which status and CFG2RESULT
        /// objects are broadcast, so receivers must use the same strings.
        /// </summary>
        public const string GATEWAY_STATUS_UPDATE_MESSAGE = "GatewayStatusUpdate";
        public const string GATEWAY_CFGSTATUS_UPDATE_MESSAGE = "GatewayCfgStatusUpdate";
        private const bool USE_SSL_FOR_MQTT = true;
        /// <summary>
        /// Both the MQTT client's server address and the address in the tunnel ConnectPacket.
        /// </summary>
        private const string LOCAL_HOST = "127.0.0.1";
       
        /// <summary>
        /// {0} is filled with the MAC address; TO topics are published to the gateway, FROM topics
        /// are subscribed through ObserverTopics.
        /// </summary>
        private const string SET_TIME_GATEWAY = "CALNORA/NG/TO/GW/{0}/SETTIME";
        private const string COMMISSION_GATEWAY = "CALNORA/NG/TO/GW/{0}/COMMISSION";
        private const string DECOMMISSION_GATEWAY = "CALNORA/NG/TO/GW/{0}/DECOMMISSION";
        private const string GATEWAY_STATUS = "CALNORA/NG/FROM/GW/{0}/STATUS";
        private const string GATEWAY_CFG2RESULT = "CALNORA/NG/FROM/GW/{0}/CFG2RESULT";
        private const bool GATEWAY_CLEAN_SESSION = true;
        private const int GATEWAY_KEEP_ALIVE_SECONDS = 30;
        private const int MQTT_COMMUNICATION_TIMEOUT_MINUTES = 2;
        private const string DEFAULT_BROKER_USERNAME = "app_default";
        private const int ENCRYPTION_KEY_BYTES = 16;

        /// <summary>
        /// The limit applies to the raw MQTT bytes in each DataPacket; the protobuf wrapper adds
        /// its own bytes on top.
        /// </summary>
        private const uint MAXIMUM_PACKET_SIZE = 150; //  MTU_SIZE - 3 bytes for ATT header = 150 bytes; for 128, that’s 125 bytes for the data packets, 3 for the header

        /// <summary>
        /// Heartbeat support covers versions from 1.4 up to but not including 30000.0, plus exactly
        /// 0.0.
        /// </summary>
        private readonly Version MinReleaseFirmwareForHeartbeat = new Version(1, 4);
        private readonly Version MaxReleaseFirmwareForHeartbeat = new Version(30000, 0);
        private readonly Version MinDevFirmwareForHeartbeat = new Version(32896, 265);
        private readonly Version DevelopmentFirmware = new Version(0, 0);
        /// <summary>
        /// Templates, not topics: SubscribeASync fills in the MAC address before subscribing.
        /// </summary>
        private readonly List<string> ObserverTopics = new List<string>() {GATEWAY_STATUS, 
                                                                            GATEWAY_CFG2RESULT};

        private const int OVERALL_CONNECTION_TIMEOUT_DROID_MS = 60_000;
        private const int OVERALL_CONNECTION_TIMEOUT_IOS_MS = 60_000;
        /// <summary>
        /// Commissioning and decommissioning both allow 120 s before the timer reports the
        /// CFG2RESULT flag.
        /// </summary>
        private const int OVERALL_COMMISSION_TIMEOUT_MS = 120_000;
        private const int OVERALL_DECOMMISSION_TIMEOUT_MS = 120_000;
        /// <summary>
        /// Counts resends after a refused tunnel connect, not the first connect packet.
        /// </summary>
        private const int TUNNEL_CONNECTION_RETRIES = 5;
        /// <summary>
        /// The heartbeat is sent every 17 s while the tunnel is connected.
        /// </summary>
        private const int TUNNEL_HEARTBEAT_INTERVAL_MS = 17_000;

        private const int MAX_MTU_RETRIES_USING_RECONNECTION = 3;
        private readonly BLEGateway _bluetooth;
        private GatewayAdvert _advert;
        private bool _listenerStarted;
        private int _listenerPort;
        private IMqttClient _mqttClient;
        /// <summary>
        /// The constructor replaces this value with the application ID before any use.
        /// </summary>
        private readonly string _clientId = "{AFF30C03-9BFC-4177-8B4F-DDAA45D9D91C}";
        /// <summary>
        /// Maps MQTT packet identifiers to the topic published under them; a reused identifier
        /// overwrites the earlier topic.
        /// </summary>
        private readonly Dictionary<ushort, string> _publishedMessages=new Dictionary<ushort, string>();
        private CancellationTokenSource _cancellationTokenSource;
        private bool _mqttConnected;
        private bool _subscribed;
        private bool _mqttRetried;
        private string _macAddress;
        private bool _gatewayStatusReceived;
        private NGGatewayStatus _gatewayStatus;
        private NGGatewayConfigurationResult _config2Result;
        private Timer _connectionTimer;
        private Timer _heartbeatTimer;
        private Timer _commissionTimer;
        private string _progressMsg;
        private bool _manualDisconnect;
        private EventHandler<SuccessEventArgs> _commissionEventHandler;
        private NGGateway _virtualGateway;
        private uint _newCommissioningCRC;
        /// <summary>
        /// Static, so the skip-first-failing-status rule is counted across all instances; each
        /// commission or decommission resets it.
        /// </summary>
        private static int _statusAttempts;
        private ushort _commissionMessageId;
        /// <summary>
        /// Buffer for the block being reassembled, together with its unique id and last accepted
        /// fragment number below.
        /// </summary>
        private byte[] _tunnelMessageBytes;
        private uint _tunnelUniqueId;
        private uint _tunnelFragmentNumber;
        /// <summary>
        /// Increments per outgoing block and becomes the UniqueId of all its fragments.
        /// </summary>
        private uint _tunnelSendUniqueId;
        /// <summary>
        /// Static list of fragments for the block being written; its head is the fragment whose
        /// write is in flight, and a non-empty list makes new socket blocks queue in _pendingData.
        /// </summary>
        private static List<Packet> _tunnelPacketList;
        private int _tunnelConnectionAttempts;
        private GatewayCommsState _state;
        private CommissioningState _processState;
        private static TunnelStates _tunnelState;
        private int _dataReceivedCount;
        private int _bluetoothEventsRefCount;
        private int _heartbeatTimerCount;
        private CommissionType _commissioningType;
        private bool _disconnectedWhileIdle;
        private EventHandler<SuccessEventArgs> _bleClosedCompletedEvent;
        private int _mtuSetAttempts;
        private DateTime _connectionStart;
        private bool _mqttClientClosing;
        private bool _disconnectMsgReceived;
        /// <summary>
        /// Static; resolved by TunnelDataWrittenEvent or by a 5 s fallback, and cleared by
        /// ClearMqtt.
        /// </summary>
        private static TaskCompletionSource<bool> _disconnectReceivedSource;
        /// <summary>
        /// Socket blocks waiting until the previous block's fragments have all been written.
        /// </summary>
        private List<byte[]> _pendingData = new List<byte[]>();
        /// <summary>
        /// Last socket block received while the tunnel was down, replayed by
        /// TunnelReopenSentAfterCommissioning.
        /// </summary>
        private SocketListener.PacketEventArgs _listenerData;
        private CancellationTokenSource _disconnectionCancellationSource;
        private EventHandler<ProgressEventArgs> _progressEvent;
        private int _bytesWritten;
        /// <summary>
        /// A double so that written/total gives a fraction between 0 and 1 rather than integer
        /// division.
        /// </summary>
        private double _totalBytesToSend;
        private bool _firstBlockToSend;
        /// <summary>
        /// Set only from a CFG2RESULT during Commissioning; read by the timer and by the
        /// post-disconnect check when no STATUS confirms the result.
        /// </summary>
        private bool _commissioningSuccessful;

        #endregion
    }
}
