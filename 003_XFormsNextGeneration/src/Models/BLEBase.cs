/*
 * Wraps two BLE stacks behind one API. On iOS it drives the nexus.protocols.ble adaptor directly,
 * and on Android it forwards to an INordicBleAdaptor reached through the BLEEventBroker singleton.
 * The constructor makes that choice once, and every other member branches on UsingNordicBle. Scans
 * fill DiscoveredDevices, raise DeviceDiscoveredEvent for each device and then ScanningFinished;
 * on iOS a connect must follow a scan, because the connection is made from the peripherals that
 * scan cached. After connecting, MTU, notification, read and write calls report through the
 * handlers passed in and the class events, and every status line passes through DebugInformation
 * to the constructor's log delegate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using nexus.protocols.ble;
using nexus.protocols.ble.scan;
using nexus.protocols.ble.scan.advertisement;
using XFormsNextGeneration.Models;
using Xamarin.Forms;

namespace XFormsNextGeneration.Models
{
  // This class is a wrapper for the NuGet BLE library and the Nordic BLE library
  public class BLEBase
  {
    protected const int DEVICE_ID_LENGTH = 12;
    protected const int DEFAULT_SCAN_SECONDS = 30;
    protected const int CONNECTION_RETRIES = 2;
    /// <summary>
    /// IOS_MAX_MTU is the size reported as granted after an iOS connection; DEFAULT_MTU is reported
    /// only on a non-iOS NuGet path.
    /// </summary>
    protected const int DEFAULT_MTU = 20;
    protected const int ANDROID_MAX_MTU = 512;
    protected const int IOS_MAX_MTU = 185;
    private const int MAXIMUM_DATA_SENT_ATTEMPTS = 10;
    private const int DATA_SEND_SLEEP_MS = 300;
    protected const int IOS_SCAN_TIME_FOR_CONTINUOUS_SECONDS = 20;
    private const int MAX_MTU_RETRIES = 3;
    private const int IOS_CONNECTION_TIMEOUT_MS = 20000;
    public const int CALNORA_COMPANY_IDENTIFIER_CODE = 1038;
    public const int ENCRYPTION_KEY_LENGTH = 16;
    protected DeviceInfo _device;
    private INordicBleAdaptor nordic_ble;
    /// <summary>
    /// NuGet-path notification subscriptions keyed by characteristic GUID; ClearCharacteristic
    /// disposes and removes entries, and Disconnect empties the map.
    /// </summary>
    Dictionary<Guid, IDisposable> _notifyHandlers = new Dictionary<Guid, IDisposable>();
    private IBluetoothLowEnergyAdapter _ble;

    /// <summary>
    /// Peripherals cached by the iOS scans; IosConnect finds the one whose DeviceId matches the
    /// requested DeviceInfo, so only devices seen in the latest scan can be matched.
    /// </summary>
    private List<IBlePeripheral> _scannedDevices = new List<IBlePeripheral>();
    private BlePeripheralConnectionRequest _connection;
    private IBleGattServerConnection _gattServer;

    /// <summary>
    /// Static, so the iOS scanning flag is shared by every instance of this class and its
    /// subclasses.
    /// </summary>
    private static bool _bleNetScanning;
    /// <summary>
    /// MTU reported by CurrentMtu on the NuGet path; Android asks the adaptor instead.
    /// </summary>
    private int _mtu;
    public ObservableCollection<DeviceInfo> DiscoveredDevices = new System.Collections.ObjectModel.ObservableCollection<DeviceInfo>();
    /// <summary>
    /// Cancels an iOS scan, either through its built-in timeout, through CancelScan, or when
    /// DoIosScanForDevice finds the wanted device.
    /// </summary>
    private CancellationTokenSource _cts;
    protected string _progressMsg;
    private string _debugMsg;
    protected DebugLog _logDelegate;

    /// <summary>
    /// Kept so ConnectionMtuChangeEvent can repeat the same request after a failure; _mtuAttempts
    /// counts those failures.
    /// </summary>
    private int _requestedMTU;
    private int _mtuAttempts;

    /// <summary>
    /// Get-only, so fixed by the constructor: true on Android, false on iOS.
    /// </summary>
    internal bool UsingNordicBle { get; }
    internal bool UsingNuGet => !UsingNordicBle;
    internal bool OnAndroid => Device.RuntimePlatform == "Android";
    internal bool OniOS => Device.RuntimePlatform == "iOS";
    internal bool OnUWP => Device.RuntimePlatform == "UWP";

    public string DeviceName { get; internal set; }
    public string ModelNumber { get; internal set; }
    public Guid DeviceID { get; internal set; }
    public string HardwareRevision { get; internal set; }
    public string FirmwareRevision { get; internal set; }
    public string SoftwareRevision { get; internal set; }
    public int HierarchyId { get; protected set; }
    public DateTime CommissionedDateTime { get; set; }
    public Guid UserID { get; set; }

    public bool MtuGranted { get; private set; }
    public bool MtuRequested { get; private set; }

    public event EventHandler<SuccessEventArgs> ConnectionEvent;
    public event EventHandler<DeviceInfoEventArgs> DeviceReadyEvent;
    public event EventHandler<DeviceInfoEventArgs> DeviceDisconnectedEvent;
    public event EventHandler<MtuEventArgs> DeviceMtuSetEvent;
    public event EventHandler<CharacteristicWriteEventArgs> CharacteristicNotificationsSet;

    public string ProgressInformation
    {
      get { return _progressMsg; }
      set
      {
        // Each assignment also becomes the debug message, so it is logged through the delegate
        // before RaiseProgressEvent fires.
        _progressMsg = value;
        DebugInformation = value;

        OnRaiseProgressEvent(new BleProgressEventArgs(value));
      }
    }

    public string DebugInformation
    {
      get { return _debugMsg; }
      set
      {
        _debugMsg = value;
        // Every assignment calls the log delegate synchronously, so the delegate given to the
        // constructor must be usable before any status is written.
        _logDelegate(value);
      }
    }

    public event EventHandler<BleProgressEventArgs> RaiseProgressEvent;

    protected virtual void OnRaiseProgressEvent(BleProgressEventArgs e)
    {
      RaiseProgressEvent?.Invoke(this, e);
    }

    public event EventHandler<BleProgressEventArgs> RaiseDebugEvent;

    protected virtual void OnRaiseDebugEvent(BleProgressEventArgs e)
    {
      RaiseDebugEvent?.Invoke(this, e);
    }

    public event EventHandler<DeviceDiscoveredEventArgs> DeviceDiscoveredEvent;

    protected virtual void OnRaiseDeviceDiscoveredEvent(DeviceDiscoveredEventArgs e)
    {
      DeviceDiscoveredEvent?.Invoke(this, e);
    }

    public event EventHandler<EventArgs> ScanningFinished;

    protected virtual void OnRaiseScanFinishedEvent(EventArgs e)
    {
      // Subscribers run first; then the shared scanning flag is cleared and CancelScan is asked to
      // stop any scan the active adaptor still reports.
      ScanningFinished?.Invoke(this, e);
      _bleNetScanning = false;
      CancelScan();
      DebugInformation = "iOS scanning? " + IsScanning();
    }


    public delegate void DebugLog(string iLog);

    public BLEBase(DebugLog iLogDelegate)
    {
      _mtuAttempts = 0;
      _logDelegate = iLogDelegate;

      DiscoveredDevices = new ObservableCollection<DeviceInfo>();

      // Picks the BLE stack from Device.RuntimePlatform: iOS gets the NuGet adaptor from
      // DependencyService, Android gets the broker's adaptor, and any other platform, UWP
      // included, throws.
      if (Device.RuntimePlatform == "iOS")
      {
        UsingNordicBle = false;
        // NuGet BLE library
        var adaptor = DependencyService.Get<IBleAdaptor>();
        _ble = adaptor.GetAdaptor();
      }
      else if (Device.RuntimePlatform == "Android")
      {
        UsingNordicBle = true;
        // Clearing every broker handler first drops handlers left by earlier instances, so the
        // broker events subscribed below reach only this object.
        BLEEventBroker.Instance.ClearAllHandlers();  // This belongs on the binding page
        nordic_ble = BLEEventBroker.Instance.Adaptor;

        MtuRequested = false;
        MtuGranted = false;

        // These broker events feed this class's DeviceReadyEvent, DeviceDisconnectedEvent, MTU
        // handling and log.
        BLEEventBroker.Instance.DeviceReadyEvent += Nordic_ble_DeviceReadyEvent;
        BLEEventBroker.Instance.DeviceDisconnectEvent += Nordic_ble_DeviceDisconnectEvent;
        BLEEventBroker.Instance.ConnectionMtuChangeEvent += ConnectionMtuChangeEvent;
        BLEEventBroker.Instance.LogEvent += Nordic_ble_LogEvent;
      }
      else
      {
        throw new Exception($"Upsupported platform: {Device.RuntimePlatform}");
      }
    }

    public bool FixedMtu()
    {
      // True only on iOS, where the MTU is fixed rather than negotiated.
      return Device.RuntimePlatform == "iOS";
    }

    public void RequestMtu(int iMTU, EventHandler<MtuEventArgs> iConnectionMtuChangeEvent)
    {
      // On Android the requested size is stored for retries and the adaptor reports back through
      // the given handler. On iOS the handler is called at once with success and 185 bytes (20 on
      // any other NuGet platform), and no request reaches the device.
      if (UsingNordicBle)
      {
        MtuRequested = true;
        _requestedMTU = iMTU;
        nordic_ble.RequestMtu(iMTU, iConnectionMtuChangeEvent);
      }
      else
      {
        MtuRequested = FixedMtu();
        if (iConnectionMtuChangeEvent != null)
          iConnectionMtuChangeEvent(this, new MtuEventArgs(OniOS ? IOS_MAX_MTU : DEFAULT_MTU, true));
      }
    }

    protected void ConnectionMtuChangeEvent(object sender, MtuEventArgs e)
    {
      // Retries a failed MTU request until MAX_MTU_RETRIES failures. With the limit of 3, failures
      // one and two resend _requestedMTU (logged as attempts 2 and 3), and the third logs the
      // error and forwards the failed result. Success stores the size and sets MtuGranted. Either
      // way DeviceMtuSetEvent must have a subscriber, or this throws.
      DebugInformation = $"ConnectionMtuChangeEvent: Success? {e.Success}";

      if (e.Success)
      {
        DebugInformation = $"MTU set: {e.MTU}";
        _mtu = e.MTU;
        MtuGranted = true;
      }
      else
      {
        _mtuAttempts++;
        if (_mtuAttempts < MAX_MTU_RETRIES)
        {
          DebugInformation = $"MTU set attempt {_mtuAttempts+1}";
          nordic_ble.RequestMtu(_requestedMTU, ConnectionMtuChangeEvent);
          return;
        }

        DebugInformation = $"Error setting MTU: {e.Error}";
      }

      DebugInformation = $"DeviceMtuSetEvent assigned? {DeviceMtuSetEvent != null}";
      if (DeviceMtuSetEvent == null)
      {
        throw new Exception("DeviceMtuSetEvent is null - cannot proceed with connection");
      }

      DeviceMtuSetEvent?.Invoke(this, e);
    }

    protected void Nordic_ble_NotificationSetEvent(object sender, CharacteristicWriteEventArgs e)
    {
      CharacteristicNotificationsSet?.Invoke(this, e);
    }

    private void Nordic_ble_DeviceReadyEvent(object sender, DeviceInfoEventArgs e)
    {
      DeviceReadyEvent?.Invoke(this, e);
    }

    private void Nordic_ble_DeviceDisconnectEvent(object sender, DeviceInfoEventArgs e)
    {
      DeviceDisconnectedEvent?.Invoke(this, e);
    }

    private void Nordic_ble_LogEvent(object sender, LogEventArgs e)
    {
      DebugInformation = e.LogMessage;
    }


    /// <summary>
    /// Adaptor presence is checked on the stack chosen by the constructor; connection state is read
    /// live on every access.
    /// </summary>
    public bool HasAdaptor => UsingNordicBle ? nordic_ble != null : _ble != null;
    public bool IsConnected => Connected();
    /// <summary>
    /// Returns null whenever Connected() is false, even if _device is still set.
    /// </summary>
    public DeviceInfo ConnectedDevice => Connected() ? _device : null;

    internal virtual void UnhookEvents()
    {
      DebugInformation = "Unhook all events set in the BLE class";
    }

    public virtual async Task ScanForDevices()
    {
      await Task.Run((Func<Task>)null);
    }

    public virtual async Task ScanForDevice(string iUID)
    {
      await Task.Run((Func<Task>)null);
    }

    public void CancelScan()
    {
      // Acts only while a scan is reported running. Android cancels through the adaptor; iOS
      // cancels the scan token, which ends the awaited ScanForBroadcasts call.
      if (IsScanning())
      {
        DebugInformation = "CancelScan";

        if (UsingNordicBle)
        {
          nordic_ble.CancelScan();
        }
        else
        {
          _cts?.Cancel();
        }
      }
    }

    public bool IsScanning()
    {
      // On iOS this is the static flag set before ScanForBroadcasts and cleared when the
      // scan-finished handler runs.
      return UsingNordicBle ? nordic_ble.IsScanning() : UsingNuGet && _bleNetScanning;
    }

    internal static String ReduceUrl(String iUrl)
    {
      // A string as long as a default-formatted GUID (36 characters) is parsed as a GUID and
      // turned into a MAC address string. Anything else is taken as already short and only
      // upper-cased, so "ab:cd" becomes "AB:CD". A 36-character string that is not a valid GUID
      // makes the Guid constructor throw FormatException.
      var completeLength = Guid.NewGuid().ToString().Length;
      if (iUrl.Length == completeLength)
      {
        return MacAddressUtils.MacAddressAsString(new Guid(iUrl), false);
      }
      else
      {
        // Must be the short version
        return iUrl.ToUpper();
      }
    }

    internal string ShortDeviceID()
    {
      return MacAddressUtils.MacAddressFromGuid(DeviceID);
    }

    internal bool ArrayValuesSame(byte[] x, byte[] y)
    {
      if (x.Length == y.Length)
      {
        for (int index = 0; index < x.Length; index++)
        {
          if (x[index] != y[index])
            return false;
        }
      }

      return true;
    }

    public void ClearLoggingDelegates()
    {
      // Removes every subscriber of the progress and debug events; the log delegate itself stays,
      // so DebugInformation keeps logging.
      DebugInformation = "ClearLoggingDelegates";
      RaiseProgressEvent = null;
      RaiseDebugEvent = null;
    }

    // Connect to a specific device
    protected virtual async Task ConnectToDevice(DeviceInfo iDevice, List<ServiceAndCharacteristicsParcel> iServicesAndCharacteristics, int iMTU = 0, bool iBond = false)
    {
      // Throws only when neither a new device nor a previously stored one is known.
      if (_device == null & iDevice == null)
      {
        throw new ArgumentNullException();
      }

      // Don't reassign device when we are scanning with 1 or more preset devices 
      _device = iDevice ?? _device;
      // Android connects with the service list, MTU and bond flag; iOS passes only the device and
      // bond flag, since its MTU is fixed at connection.
      if (UsingNordicBle)
      {
        await AndroidConnect(_device, iServicesAndCharacteristics, iMTU, iBond);
      }
      else
      {
        await IosConnect(_device, iBond);
      }
    }

    protected bool Connected()
    {
      // Android needs both a stored device and an adaptor connection; iOS needs a GATT server in
      // the Connected state.
      if (UsingNordicBle)
      {
        return _device != null & nordic_ble.IsConnected();
      }

      return UsingNuGet && _gattServer != null && _gattServer.State == ConnectionState.Connected;
    }

    // Note that we must NEVEr throw an exception if this is called whilst a disconnect is already in progress
    public virtual async Task<bool> Disconnect()
    {
      DebugInformation = "BLEBase.Disconnect";

      // When already disconnected, the NuGet state is reset anyway and false is returned without
      // touching either adaptor.
      if (!Connected())
      {
        _gattServer = null;
        _notifyHandlers?.Clear();
        return false;
      }

      if (UsingNordicBle)
      {
        // Android only asks the adaptor to drop the GATT link; the disconnect notice arrives later
        // through the broker and Nordic_ble_DeviceDisconnectEvent.
        DebugInformation = $"Disconnecting from {_device.ShortId}";
        ((IBaseBleAdaptor)nordic_ble).DisconnectGatt();
        return true;
      }
      else if (UsingNuGet)
      {
        DebugInformation = $"Disconnecting from {_device.ShortId}";

        // A failed disconnect is logged, not rethrown, and still returns true; in that case the
        // state reset and DeviceDisconnectedEvent inside the try do not run.
        try
        {
          await _gattServer.Disconnect();
          // Don't have a disconnect event in the NuGet package
          // Call the disconnect event in case we are.using the NuGet package, no event is automatically thrown.
          _gattServer = null;
          _notifyHandlers.Clear();
          DeviceDisconnectedEvent?.Invoke(this, new DeviceInfoEventArgs(_device));
        }
        catch (Exception e)
        {
          DebugInformation = $"Exception disconnecting from device: {e.Message}";
        }

        return true;
      }

      return false;
    }

    protected int CurrentMtu()
    {
      // Returns -1 when nothing is connected, so callers can tell "no link" from a real MTU size.
      if (Connected())
      {
        if (UsingNordicBle)
          return nordic_ble.MTU();
        if (UsingNuGet)
          return _mtu;
      }

      return -1;
    }

    protected async Task<List<Guid>> DeviceServices()
    {
      // Android returns the adaptor's list; iOS awaits the GATT server's service list and copies
      // it. When not connected the result is an empty list, not null.
      if (Connected())
      {
        if (UsingNordicBle)
        {
          return nordic_ble.DeviceServices();
        }

        if (UsingNuGet)
        {
          var services = await _gattServer.ListAllServices();
          List<Guid> result = new List<Guid>();
          foreach (var service in services)
          {
            result.Add(service);
          }

          return result;
        }
      }

      return new List<Guid>();
    }

    // Scan for devices not filtering for a particular service - this needs to be added to the adaptor in Nordic
    protected async Task DoIosScanForDevices(Guid[] iServices = null, int iScanTime = DEFAULT_SCAN_SECONDS, int iManufacturerId = 0)
    {
      // Currently only support scanning by service

      if (_ble == null)
      {
        // The adaptor is fetched again if the constructor got none; if it is still null, the scan
        // ends with a progress message and no ScanningFinished event.
        DebugInformation = "BLE Adaptor not available on scan - obtaining...";
        var adaptor = DependencyService.Get<IBleAdaptor>();
        _ble = adaptor.GetAdaptor();
      }

      if (_ble == null)
      {
        ProgressInformation = Resources.BLE_NOT_AVAILABLE;
        return;
      }

      // Only adaptors that report they can be enabled are switched on; a disabled adaptor that
      // cannot be enabled is scanned anyway.
      if (_ble.AdapterCanBeEnabled && _ble.CurrentState.IsDisabledOrDisabling())
      {
        ProgressInformation = "Enabling adaptor...";
        await _ble.EnableAdapter();
      }

      // Both lists are emptied, so the results and the peripherals later used by IosConnect come
      // from this scan only.
      DiscoveredDevices.Clear();
      _scannedDevices.Clear();
      ProgressInformation = "iOS Scanning for devices...";

      // A scan time of 0 becomes 20 seconds here; the default of 30 gives a token that cancels
      // after 30000 ms.
      if (iScanTime == 0)
        iScanTime = IOS_SCAN_TIME_FOR_CONTINUOUS_SECONDS;
      _cts = new CancellationTokenSource(TimeSpan.FromMilliseconds(iScanTime * 1000)); 

      var filter = new ScanFilter();
      // Each given service is added to the filter; a null array adds no service filter.
      if (iServices != null)
      {
        foreach (var service in iServices)
        {
          filter.AddAdvertisedService(service);
        }
      }

      // A zero manufacturer ID adds no company filter; the constant 1038 fits the ushort cast.
      if (iManufacturerId != 0)
        filter.SetAdvertisedManufacturerCompanyId((ushort) iManufacturerId);

      // The flag is set just before the scan, so IsScanning and CancelScan see it while
      // ScanForBroadcasts is awaited until the token cancels.
      _bleNetScanning = true;
      // Repeat broadcasts are not suppressed, so the callback below can run several times for one
      // peripheral.
      await _ble.ScanForBroadcasts(new ScanSettings { Mode = ScanMode.LowLatency, Filter = filter, IgnoreRepeatBroadcasts = false }, peripheral =>
        {
          var device = new DeviceInfo(peripheral.Advertisement.DeviceName, peripheral.DeviceId) { Rssi = peripheral.Rssi };

          var mfData = new Dictionary<int, byte[]>();
          foreach (var adData in peripheral.Advertisement.ManufacturerSpecificData)
          {
            // Entries without a company ID are stored under key 0; Dictionary.Add throws if one
            // advertisement carries two entries with the same key.
            mfData.Add(adData.CompanyId??0, adData.Data);
          }

          device.ManufacturerSpecificData = mfData;

          // Filter out - only add CALNORA mfg devices
          if (device.ManufacturerId() == CALNORA_COMPANY_IDENTIFIER_CODE)
          {
            // Only devices whose manufacturer ID equals the company constant reach here; their
            // services and default advert are filled in before they are published.
            var list = new List<Guid>();
            foreach (var service in peripheral.Advertisement.Services)
            {
              list.Add(service);
            }
            device.Services = list;
            device.Advert = DefaultAdvert(device);

            // Each device is added to both lists and announced while the scan is still running.
            DiscoveredDevices.Add(device);
            _scannedDevices.Add(peripheral);
            OnRaiseDeviceDiscoveredEvent(new DeviceDiscoveredEventArgs(device));
          }
      }, _cts.Token);

      // Runs once the token cancels, whether through the timeout or through CancelScan.
      OnRaiseScanFinishedEvent(new EventArgs());
    }

    // Scan for a specific device by ID not by service
    protected async Task DoIosScanForDevice(string iDeviceAddress, int iScanTime = DEFAULT_SCAN_SECONDS, int iManufacturerId = 0)
    {
      // Same adaptor lookup and enable steps as DoIosScanForDevices, but with no service filter,
      // so selection rests on the manufacturer data and the address.
      if (_ble == null)
      {
        DebugInformation = "BLE Adaptor not available on scan - obtaining...";
        var adaptor = DependencyService.Get<IBleAdaptor>();
        _ble = adaptor.GetAdaptor();
      }

      if (_ble == null)
      {
        ProgressInformation = Resources.BLE_NOT_AVAILABLE;
        return;
      }

      if (_ble.AdapterCanBeEnabled && _ble.CurrentState.IsDisabledOrDisabling())
      {
        ProgressInformation = "Enabling adaptor...";
        await _ble.EnableAdapter();
      }

      DiscoveredDevices.Clear();
      _scannedDevices.Clear();
      ProgressInformation = "iOS Scanning for single device...";

      if (iScanTime == 0)
        iScanTime = IOS_SCAN_TIME_FOR_CONTINUOUS_SECONDS;
      // Same timeout rule as the multi-device scan: 0 becomes 20 seconds.
      _cts = new CancellationTokenSource(TimeSpan.FromSeconds(iScanTime));

      var filter = new ScanFilter();

      if (iManufacturerId != 0)
        filter.SetAdvertisedManufacturerCompanyId((ushort)iManufacturerId);

      _bleNetScanning = true;
      await _ble.ScanForBroadcasts(new ScanSettings { Mode = ScanMode.LowLatency, Filter = filter, IgnoreRepeatBroadcasts = false }, peripheral =>
      {
        var device = new DeviceInfo(peripheral.Advertisement.DeviceName, peripheral.DeviceId) { Rssi = peripheral.Rssi };

        var mfData = new Dictionary<int, byte[]>();
        foreach (var adData in peripheral.Advertisement.ManufacturerSpecificData)
        {
          mfData.Add(adData.CompanyId ?? 0, adData.Data);
        }

        device.ManufacturerSpecificData = mfData;

        // Services and advert are built for every peripheral, before the manufacturer check.
        var list = new List<Guid>();
        foreach (var service in peripheral.Advertisement.Services)
        {
          list.Add(service);
        }
        device.Services = list;
        device.Advert = DefaultAdvert(device);

        // Filter out - only add CALNORA mfg devices
        byte[] encryptedBytes;
        // Only peripherals with data under the company identifier pass; the address compared is
        // the MAC string built from the advert's HardwareId.
        if (mfData.TryGetValue(CALNORA_COMPANY_IDENTIFIER_CODE, out encryptedBytes))
        {
          string deviceAddress = MacAddressUtils.MacAddressAsString(device.Advert.HardwareId, true);

          // An empty target address accepts every matching peripheral, as a plain scan would.
          if (!string.IsNullOrEmpty(iDeviceAddress))
          {
            // The comparison is an exact string match, so iDeviceAddress must use the formatting
            // that MacAddressAsString produces with its second argument true.
            if (deviceAddress != iDeviceAddress)
            {
              DebugInformation = $"CALNORA device found {deviceAddress} (not the one we want)";
              return;
            }
            else
            {
              // The wanted device still falls through to the add and discovery event below.
              DebugInformation = $"CALNORA device found {deviceAddress} (the one we want!)";
              // Stop scanning once this device is found 
              _cts.Cancel();
            }
          }

          DiscoveredDevices.Add(device);
          _scannedDevices.Add(peripheral);
          OnRaiseDeviceDiscoveredEvent(new DeviceDiscoveredEventArgs(device));
        }
      }, _cts.Token);

      // Reached on timeout or after the cancellation made when the wanted device is found.
      OnRaiseScanFinishedEvent(new EventArgs());
    }

    public static List<BaseAdvert> AdvertisingData(DeviceInfo iDevice)
    {
      // Builds one advert per manufacturer data entry through AdvertHelper. Any exception,
      // including one from a null ManufacturerSpecificData, is swallowed and the adverts built so
      // far are returned.
      var result = new List<BaseAdvert>();

      try
      {
        foreach (var entry in iDevice.ManufacturerSpecificData)
        {
          var key = entry.Key;
          result.Add(AdvertHelper.CreateAdvert(key, entry.Value));
        }
      }
      catch
      {
      }

      return result;
    }

    public static BaseAdvert DefaultAdvert(DeviceInfo iDevice)
    {
      // Returns the first non-null advert carrying the company identifier, or null when there is
      // none.
      var result = AdvertisingData(iDevice).FirstOrDefault(m => m != null && m.ManufacturerId == CALNORA_COMPANY_IDENTIFIER_CODE);
      return result;
    }

    // called when a timeout elapsed, broadcast scanning ended
    private void Adapter_ScanTimeoutElapsed(object sender, EventArgs e)
    {
    }

    // Connect to a Bluetooth device
    private async Task<bool> IosConnect(DeviceInfo iDevice, bool iBond = false)
    {
      int attempts = 0;

      // Resetting this allows us to ensure we are actually connecting
      _gattServer = null;
      // When debugging, we seem to be able to connect without the BleDeviceConnection being successful but we do so at the expense of throwing an exception
      // hence the gattServer is coming back 
      while ((!_connection.IsSuccessful() || _gattServer == null || _gattServer.State != ConnectionState.Connected) & attempts < CONNECTION_RETRIES)
      {
        // Loops until the GATT server is connected or CONNECTION_RETRIES (2) attempts have failed;
        // only failures increase the count.
        DebugInformation = $"Attempt {attempts + 1}/{CONNECTION_RETRIES} to connect to device [{iDevice.ShortId}]";
        // The peripheral comes from the last iOS scan; a device not in that cache yields null
        // here.
        var device = _scannedDevices.FirstOrDefault(d => d.DeviceId == iDevice.DeviceId);
        var connectionReporter = new Progress<ConnectionProgress>(ReportConnectionProgress);

        // Connection take X seconds or it just fails - support that here        
        CancellationToken ct = new CancellationTokenSource(IOS_CONNECTION_TIMEOUT_MS).Token;
        _connection = await _ble.ConnectToDevice(device, ct, connectionReporter);

        if (_connection.IsSuccessful())
          _gattServer = _connection.GattServer;
        else
        {
          attempts++;
          Thread.Yield();
        }
      }

      // On success the stored device is replaced and the MTU is set to the fixed 185 bytes without
      // any request, so MtuGranted is true while MtuRequested stays false.
      if (_connection.IsSuccessful())
      {
        DebugInformation = $"Connected to device [{iDevice.ShortId}]";
        _device = iDevice;

        MtuRequested = false;
        MtuGranted = true;
        _mtu = IOS_MAX_MTU;

        // Set the MTU to whatever iOS allocates
        DebugInformation = $"iOS MTU is {_mtu} bytes";

        // ConnectionEvent fires before DeviceReadyEvent, both synchronously on the calling thread.
        ConnectionEvent?.Invoke(this, new SuccessEventArgs(_device, true));
        DeviceReadyEvent?.Invoke(this, new DeviceInfoEventArgs(_device));
        
        return true;
      }

      // Failure raises a failed ConnectionEvent and then DeviceDisconnectedEvent for the same
      // device.
      ConnectionEvent?.Invoke(this, new SuccessEventArgs(_device, false));
      DeviceDisconnectedEvent?.Invoke(this, new DeviceInfoEventArgs(_device));
      return false;
    }

    private void ReportConnectionProgress(ConnectionProgress iProgress)
    {
      DebugInformation = $"ReportConnectionProgress: {iProgress}";
    }

    // Scan for devices not filtering for a particular service - this needs to be added to the adaptor in Nordic
    protected async Task DoAndroidScanForDevices(string iScanService = "", int iScanTime = DEFAULT_SCAN_SECONDS, int iManufacturerId = 0)
    {
      if (nordic_ble == null)
      {
        DebugInformation = "BLE Adaptor not available on scan - obtaining...";
        // A missing adaptor is fetched through DependencyService rather than the broker; if none
        // is found, the scan stops with a progress message.
        nordic_ble = DependencyService.Get<INordicBleAdaptor>();
      }

      if (nordic_ble == null)
      {
        ProgressInformation = Resources.BLE_NOT_AVAILABLE;
        return;
      }

      DiscoveredDevices.Clear();
      // The handler is subscribed before scanning and removed in AndroidDiscoveryFinished, which
      // is passed to the adaptor as its finish callback.
      BLEEventBroker.Instance.DeviceDiscoveredEvent += Nordic_ble_DeviceDiscoveredEvent;

      ProgressInformation = "Scanning for devices...";
      // The scan call runs on the thread pool; the time, service and manufacturer arguments go to
      // the adaptor unchanged.
      await Task.Run(() => nordic_ble.Scan(AndroidDiscoveryFinished, iScanTime, iScanService, iManufacturerId));
    }

    // Scan for a single device not filtering for a particular service - this needs to be added to the adaptor in Nordic
    protected async Task DoAndroidScanForDevice(string iDeviceAddress, int iScanTime = DEFAULT_SCAN_SECONDS)
    {
      if (nordic_ble == null)
      {
        DebugInformation = "BLE Adaptor not available on scan - obtaining...";
        nordic_ble = DependencyService.Get<INordicBleAdaptor>();
      }

      if (nordic_ble == null)
      {
        ProgressInformation = Resources.BLE_NOT_AVAILABLE;
        return;
      }

      DiscoveredDevices.Clear();
      BLEEventBroker.Instance.DeviceDiscoveredEvent += Nordic_ble_DeviceDiscoveredEvent;

      ProgressInformation = "Scanning for single device...";
      // A single-address scan uses the same discovery handler and finish callback as the
      // multi-device scan.
      await Task.Run(() => nordic_ble.ScanSingleDevice(AndroidDiscoveryFinished, iDeviceAddress, iScanTime));
    }

    private void Nordic_ble_DeviceDiscoveredEvent(object sender, DeviceInfoEventArgs e)
    {
      // The lock covers only the add to DiscoveredDevices; the default advert is set after the
      // device is in the collection and before the discovery event fires.
      lock (DiscoveredDevices)
      {
        DiscoveredDevices.Add(e.Device);
      }
      e.Device.Advert = DefaultAdvert(e.Device);

      OnRaiseDeviceDiscoveredEvent(new DeviceDiscoveredEventArgs(e.Device));
    }

    private void AndroidDiscoveryFinished(object sender, EventArgs e)
    {
      // Unsubscribing before raising ScanningFinished stops later broker discoveries from being
      // added for this scan.
      BLEEventBroker.Instance.DeviceDiscoveredEvent -= Nordic_ble_DeviceDiscoveredEvent;  
      OnRaiseScanFinishedEvent(e);
    }

    private async Task AndroidConnect(DeviceInfo iDevice, List<ServiceAndCharacteristicsParcel> iServicesAndCharacteristics, int iMTU = 0, bool iBond = false)
    {
      if (nordic_ble == null)
      {
        ProgressInformation = Resources.BLE_NOT_AVAILABLE;
        return;
      }

      // A connection to a different device does not stop the steps below.
      if (nordic_ble.IsConnected())
      {
        // If in bonding mode just return as we are already connected
        if (_device != null && _device.DeviceId == nordic_ble.ConnectedDevice())
          return;
      }

      ProgressInformation = $"Connecting to device {iDevice.ShortId}";

      // The adaptor is removed on a worker thread and awaited. The connect is then queued on the
      // main thread without being awaited, so this method returns before the connection exists;
      // the outcome arrives through ConnectionEvent and the broker events.
      await Task.Run(() => { nordic_ble.RemoveAdaptor(); });
      Device.BeginInvokeOnMainThread(async () =>
      {
        // Reading ConnectionEvent here hands over the subscribers present when this lambda runs,
        // since a delegate's invocation list is fixed once read.
        await Task.Run(() => { nordic_ble.ConnectToDevice(iDevice, iMTU, iServicesAndCharacteristics, iBond, ConnectionEvent); });
      });
    }

    protected bool SetUpCharacteristicNotifications(string iService, string iCharacteristic, EventHandler<CharacteristicReadEventArgs> iDataReceivedEvent, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent)
    {
      // Android delegates to the adaptor, which reports through the given handlers. On iOS the
      // subscription is made and iDataWrittenEvent is raised at once with success. When not
      // connected, false is returned without any event.
      try
      {
        if (Connected())
        {
          if (UsingNordicBle)
          {
            return nordic_ble.NotifyCharacteristic(iService, iCharacteristic, iDataReceivedEvent, iDataWrittenEvent);
          }

          if (UsingNuGet)
          {
            // Each notification raises iDataReceivedEvent with the device ID, the characteristic
            // GUID and the received bytes.
            var handler = _gattServer.NotifyCharacteristicValue(new Guid(iService), new Guid(iCharacteristic), bytes =>
              iDataReceivedEvent?.Invoke(this, new CharacteristicReadEventArgs(_device.DeviceId, new Guid(iCharacteristic), bytes)));

            if (!_notifyHandlers.ContainsKey(new Guid(iCharacteristic)))
              _notifyHandlers.Add(new Guid(iCharacteristic), handler);

            if (iDataWrittenEvent != null)
              iDataWrittenEvent(this, new CharacteristicWriteEventArgs(_device.DeviceId, new Guid(iCharacteristic), true));

            return handler != null;
          }
        }
      }
      catch (Exception e)
      {
        // Any failure, such as a service or characteristic string that is not a valid GUID, is
        // logged and reported as a failed write event.
        DebugInformation = "Exception setting up characteristic notifications for " + iCharacteristic + ": " + e.Message;
        if (iDataWrittenEvent != null)
          iDataWrittenEvent(this, new CharacteristicWriteEventArgs(_device.DeviceId, new Guid(iCharacteristic), false, 0, 0, DebugInformation));
      }

      return false;
    }

    protected bool ClearCharacteristic(string iService, string iCharacteristic, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent)
    {
      // Android delegates to the adaptor. On iOS the stored subscription is disposed on the thread
      // pool and removed at once, and success is reported without waiting for the disposal. iOS
      // returns true even when no subscription was stored, and then no event fires.
      try
      {
        if (Connected())
        {
          if (UsingNordicBle)
          {
            return nordic_ble.ClearCharacteristic(iService, iCharacteristic, iDataWrittenEvent);
          }

          if (UsingNuGet)
          {
            if (_notifyHandlers.TryGetValue(new Guid(iCharacteristic), out IDisposable handler))
            {
              // Can cause issues on some phones if we unsubscribe without the descriptor being subscribed with 1
              var tokenSource = new CancellationTokenSource(5000);
              // The token only stops the disposal from starting if it is still queued after 5
              // seconds; it does not interrupt Dispose itself.
              CancellationToken ct = tokenSource.Token;
              Task.Run(() =>
              {
                handler?.Dispose();
              }, ct);

              _notifyHandlers.Remove(new Guid(iCharacteristic));

              if (iDataWrittenEvent != null)
                iDataWrittenEvent(this, new CharacteristicWriteEventArgs(ConnectedDevice.DeviceId, new Guid(iCharacteristic), true));
            }

            return true;
          }
        }
      }
      catch (Exception e)
      {
        DebugInformation = $"Exception clearing characteristic notifications for " + iCharacteristic + ": " + e.Message;
          if (iDataWrittenEvent != null)
            iDataWrittenEvent(this, new CharacteristicWriteEventArgs(_device.DeviceId, new Guid(iCharacteristic), false, 0, 0, DebugInformation));
      }

      return false;
    }

    protected async Task<bool> ReadCharacteristicData(string iService, string iCharacteristic, EventHandler<CharacteristicReadEventArgs> iDataReadEvent)
    {
      try
      {
        // Android returns the adaptor's answer, and the data arrives through iDataReadEvent; on
        // iOS a non-empty value is passed to iDataReadEvent and true is returned.
        if (UsingNordicBle)
        {
          if (Connected())
            return nordic_ble.ReadCharacteristic(iService, iCharacteristic, iDataReadEvent);
          DebugInformation = "ReadCharacteristicData: Adaptor not connected";
        }
        else if(UsingNuGet)
        {
          if (Connected())
          {
            var read = _gattServer.ReadCharacteristicValue(new Guid(iService), new Guid(iCharacteristic));
            await read;
            if (read != null)
              if (read.Result != null)
                if (read.Result.Length > 0)
                {
                  iDataReadEvent?.Invoke(this,
                    new CharacteristicReadEventArgs(_device.DeviceId, new Guid(iCharacteristic), read.Result));
                  return true;
                }
          }
        }
      }
      catch (Exception e)
      {
        // No connection, a null or empty value, or any exception all end in the error event below,
        // which carries the last debug message and status 133.
        DebugInformation = "Exception reading from characteristic " + iCharacteristic + ": " + e.Message;
      }


      // Send error
      iDataReadEvent?.Invoke(this,
        new CharacteristicReadEventArgs(_device.DeviceId, new Guid(iCharacteristic), null, 133, DebugInformation));

      return false;
    }

    protected async Task<bool> WriteCharacteristicData(string iService, string iCharacteristic, byte[] iData, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent)
    {
      // iData must not be null, since its length is logged before the try block.
      DebugInformation = $"Writing {iData.Length} bytes to characteristic";
      try
      { 
        // On Android a false answer from the adaptor falls through to the failure event at the
        // end; a true answer leaves raising iDataWrittenEvent to the adaptor.
        if (UsingNordicBle)
        {
          if (Connected())
          {
            bool result = nordic_ble.WriteCharacteristic(iService, iCharacteristic, iData, iDataWrittenEvent);
            DebugInformation = result ? "Data written to characteristic" : "Data not written to characteristic";

            if (result)
              return true;
          }
        }
        else if (UsingNuGet)
        {
          if (Connected())
          {
            var reply = await _gattServer.WriteCharacteristicValue(new Guid(iService), new Guid(iCharacteristic), iData);
            // The reply we get  back is with the length of data we wrote
            bool result = ArrayValuesSame(iData, reply);
            // Success reports the full byte count and code 0; a mismatch reports 0 bytes and code
            // 512.
            iDataWrittenEvent?.Invoke(this, new CharacteristicWriteEventArgs(_device.DeviceId, new Guid(iCharacteristic), result, result ? iData.Length : 0, result ? 0 : 512));

            var sent = result ? String.Empty : " not";
            DebugInformation = $"Data{sent} sent to characteristic {iCharacteristic} - {iData.Length} bytes";

            if (result) 
              return true;
          }
        }
      }
      catch (Exception e)
      {
        DebugInformation = "Exception writing to characteristic " + iCharacteristic + ": " + e.Message;
      }

      // Also reached when not connected or after an exception, with the last debug message as the
      // error text.
      iDataWrittenEvent?.Invoke(this, new CharacteristicWriteEventArgs(_device.DeviceId, new Guid(iCharacteristic), false, 0, 0, DebugInformation));
      return false;
    }
  }
}
