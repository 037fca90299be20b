using NextGenerationDataService;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Xamarin.Forms;
using XFormsNextGeneration.Models;

namespace XFormsNextGeneration.ViewModels
{
    public class SelectSensorViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private const int MAX_IGNORES = 2;

        private Command _cancel;
        private TaskCompletionSource<DeviceInfo> _taskCompletionSource;
        private BLESensor _bleSensor;
        private EventHandler<DeviceDiscoveredEventArgs> _deviceDiscoveredEvent;
        private string _scannedSensorUid;
        private readonly Timer _restartScanTimer;
        private bool _activityIndicatorShouldRun;
        private int _ignoredRecords = 0;

        public bool ActivityIndicatorShouldRun
        {
            get { return _activityIndicatorShouldRun; }
            set
            {
                _activityIndicatorShouldRun = value;
                OnPropertyChanged(nameof(ActivityIndicatorShouldRun));
            }
        }

        public string HeaderText { get; } = Resources.SELECT_SENSOR_TITLE;

        public ObservableCollection<DeviceInfo> DeviceInfos { get; } = new ObservableCollection<DeviceInfo>();

        public SelectSensorViewModel(
            INavigation navigation,
            BLESensor bleSensor,
            EventHandler<DeviceDiscoveredEventArgs> iDeviceDiscoveredEvent,
            string iScannedSensorUid)
        {
            _navigation = navigation;
            _bleSensor = bleSensor;
            _deviceDiscoveredEvent = iDeviceDiscoveredEvent;

            _scannedSensorUid = iScannedSensorUid;

            StartScanning();

            _restartScanTimer = new Timer();
            _restartScanTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            _restartScanTimer.AutoReset = false;
            _restartScanTimer.Interval = 500;
            // AutoReset is false, so each restart re-arms the timer by hand; OnSelected and
            // OnTimedEvent dispose it to stop the cycle.
            _restartScanTimer.Enabled = false; // Don't start until activity indicator becomes visible
        }

        public Command CancelCommand
        {
            get
            {
                _cancel = _cancel ?? new Command(() => OnSelected(null));
                return _cancel;
            }
        }


        /// <summary>
        /// OnSelected() is called by the UI bindings when a sensor is selected, or the "cancel" button is pressed.
        /// If the UI returns null, allow the caller to retry by starting again here.
        /// </summary>
        public Task<DeviceInfo> SelectSensor()
        {
            // Each call replaces the previous source, so only the latest caller receives the
            // result.
            _taskCompletionSource = new TaskCompletionSource<DeviceInfo>();
            return _taskCompletionSource.Task;
        }

        public void OnSelected(DeviceInfo id)
        {
            _restartScanTimer.Dispose();

            // The source is cleared after SetResult so a second call from Cancel or a later
            // discovery cannot complete the same task twice; a caller must call SelectSensor again
            // to wait for another result.
            if (_taskCompletionSource != null)
            {
                _taskCompletionSource.SetResult(id);
                _taskCompletionSource = null;
            }
            // Unsubscribing here stops late discoveries from adding to the list after a result has
            // been returned.
            if (_bleSensor != null)
            {
                _bleSensor.CancelScan();
                _bleSensor.DeviceDiscoveredEvent -= _bleSensor_DeviceDiscoveredEvent;
            }
        }

        private void StartScanning()
        {
            _bleSensor.DeviceDiscoveredEvent += _bleSensor_DeviceDiscoveredEvent;
            _ignoredRecords = 0;
            _bleSensor.ScanForDevices();
        }

        /// <summary>
        /// Use this event handler, pointed to by the activity, to update the visible list of responses as they are found.
        /// </summary>
        private void _bleSensor_DeviceDiscoveredEvent(object sender, DeviceDiscoveredEventArgs e)
        {
            DeviceInfo device = e.Peripheral;
            // See if device is in the dropdown already
            // Also filter any devices that aren't sensors
            if (DeviceIsSensor(device) && DeviceInfos.FirstOrDefault(d => d.DeviceId == device.DeviceId) == null)
            {
                // The advert is stored on the device before filtering because the code after this
                // block reads device.Advert.HardwareId; a null advert returns before that line.
                device.Advert = BLEBase.DefaultAdvert(device);

                // This condition will be true in test mode. The loaded phones don't have advert records.
                if (device.Advert == null)
                {
                    return;
                }

                // Check Virtual ID and Hardware Address match location data
                var advert = device.Advert as SensorAdvert;
                // A non-sensor advert type skips the location lookup, so such a device is listed
                // without a LocationName and with IsCommissioned left as received.
                if (advert != null)
                {
                    // Devices in MIRA Mode cannot be selected, skip.
                    if (advert.State == SensorAdvert.SensorModuleState.MIRA_START)
                    {
                        return;
                    }

                    NGSensorLocation ngSensor;
                    // Find based on Hardware ID. If not found use based on Virtual ID (older pre-3.2 firmware, and can happen when commissioning 
                    // a new sensor that already had a HwID)
                    ngSensor = Globals.Route.FindSensorOrRelay(MacAddressUtils.MacAddressAsString(device.HardwareId));
                    if (ngSensor != null)
                    {
                        if (ngSensor.ID != advert.VirtualID) // advert VirtualID is current Virtual ID reported by Sensor
                        {
                            // _ignoredRecords is shared across devices and only reset by
                            // StartScanning, so with MAX_IGNORES = 2 the first mismatched advert
                            // in a scan is skipped and every later one is accepted, including the
                            // same device when it advertises again.
                            if (++_ignoredRecords < MAX_IGNORES)
                            {
                                // Expected Mapping between Hardware and Virtual ID isn't what is expected (also could be Activity List not updated)
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Sensor ID Based the device not found based on Hardware ID
                        ngSensor = Globals.Route.FindSensorOrRelay(advert.VirtualID, "");

                        // For sensors that are commissioned but not yet reporting a HardwareId.
                        // Either because they have been recently commissioned, or because the are running 3.1 firmware.
                        // In the latter case, we can only hope that they are in the users Activity List
                        if (ngSensor == null && advert.VirtualID != 0)
                        {
                            // Expected Mapping between Hardware and Virtual ID isn't what is expected (also could be Activity List not updated)
                            if (++_ignoredRecords < MAX_IGNORES)
                            {
                                return;
                            }
                        }
                    }

                    if (ngSensor != null)
                    {
                        device.LocationName = ngSensor.Name;
                    }
                    else
                    {
                        // A VirtualID of 0 marks an uncommissioned device; any other unmatched ID
                        // is reported as not in the route.
                        device.LocationName = advert.VirtualID == 0 ? Resources.GATEWAY_NOT_COMMISSIONED : Resources.DEVICE_NOT_IN_ROUTE;
                    }

                    device.IsCommissioned = (advert.VirtualID != 0) ? true : false;
                }

                // So we can limit packer verification to Sensors on our Activities
                device.HardwareId = MacAddressUtils.GuidFromMacAddress(device.Advert.HardwareId);

                DeviceInfos.Add(device);
                _deviceDiscoveredEvent?.Invoke(this, e);

                // When a scanned UID was supplied, the first device that gets through the filters
                // and matches that UID completes the selection.
                if (!string.IsNullOrEmpty(_scannedSensorUid)
                    && _scannedSensorUid.EndsWith(MacAddressUtils.MacAddressAsString(device.HardwareId, true), StringComparison.OrdinalIgnoreCase))
                {
                    OnSelected(device);
                }
            }
        }

        private bool DeviceIsSensor(DeviceInfo d)
        {
            try
            {
                var advert = BLEBase.DefaultAdvert(d);
                // Any exception while parsing the advert is treated as "not a sensor" rather than
                // stopping discovery.
                return advert != null && advert.ManufacturerId == BLEBase.CALNORA_COMPANY_IDENTIFIER_CODE && advert.DeviceType == BaseAdvert.CalnoraBleDeviceType.NG_Sensor;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // Keep the scanner alive.
            _restartScanTimer.Interval = 3000;
            // The timer only fires again while the list is empty; once any device is found it is
            // disposed and the indicator is hidden.
            if (DeviceInfos.Count > 0)
            {
                _restartScanTimer.Dispose();
                ActivityIndicatorShouldRun = false;
            }
            else
            {
                ActivityIndicatorShouldRun = true;
                // The handler is removed before StartScanning adds it again, so each restart
                // leaves exactly one subscription and no discovery is handled twice.
                _bleSensor.DeviceDiscoveredEvent -= _bleSensor_DeviceDiscoveredEvent;
                _bleSensor.CancelScan();
                StartScanning();
                _restartScanTimer.Start();
            }
        }
    }
}
