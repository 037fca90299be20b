// A stand-in of the Android platform's Bluetooth LE radio (the app's INordicBleAdaptor), written for
// this project: it scans the devices in the air (devices.json) and reports their adverts, connects to
// one device at a time and reads, writes and listens to its GATT characteristics. Everything it
// reports reaches the app off the UI thread, in order, on one thread of its own, as Android's
// Bluetooth callbacks do.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using XFormsNextGeneration.Models;

namespace Platform.Ble
{
    public class Radio : INordicBleAdaptor
    {
        const int CompanyId = 1038;
        const int DefaultMtu = 23;
        const int GattError = 133;
        /// <summary>How often each device in range advertises while the phone scans.</summary>
        const int AdvertIntervalMs = 1000;

        readonly Air _air = Air.Load();
        readonly BlockingCollection<Action> _callbacks = new BlockingCollection<Action>();
        readonly object _sync = new object();
        readonly Dictionary<Guid, EventHandler<CharacteristicReadEventArgs>> _listeners = new Dictionary<Guid, EventHandler<CharacteristicReadEventArgs>>();

        Timer _scanTimer;
        int _scan;
        EventHandler _scanFinished;
        DateTime _scanEnd;
        Func<AirDevice, bool> _scanFilter;
        bool _scanOne;
        AirDevice _device;
        DeviceInfo _deviceInfo;
        int _mtu = DefaultMtu;

        public event EventHandler<DeviceInfoEventArgs> DeviceDiscoveredEvent;
        public event EventHandler<DeviceInfoEventArgs> DeviceReadyEvent;
        public event EventHandler<DeviceInfoEventArgs> DeviceDisconnectEvent;
#pragma warning disable CS0067 // the radio raises no MTU change of its own (RequestMtu answers its handler) and logs nothing
        public event EventHandler<MtuEventArgs> ConnectionMtuChangeEvent;
        public event EventHandler<LogEventArgs> LogEvent;
#pragma warning restore CS0067

        public Radio()
        {
            new Thread(() =>
            {
                foreach (var callback in _callbacks.GetConsumingEnumerable())
                {
                    try { callback(); }
                    catch (Exception e) { Console.Error.WriteLine("radio: a Bluetooth callback threw " + e); }
                }
            }) { IsBackground = true, Name = "Bluetooth" }.Start();
        }

        public IEnumerable<AirDevice> Devices => _air.Devices;

        void Post(Action callback) => _callbacks.Add(callback);

        public bool IsScanning()
        {
            lock (_sync) return _scanTimer != null;
        }

        public void Scan(EventHandler iScanFinished, int iScanSeconds, string iServiceUuid, int iManufacturerId)
        {
            var service = string.IsNullOrEmpty(iServiceUuid) ? (Guid?)null : new Guid(iServiceUuid);
            StartScan(iScanFinished, iScanSeconds, d => (service == null || d.Services.Contains(service.Value)) && (iManufacturerId == 0 || iManufacturerId == CompanyId), false);
        }

        public void ScanSingleDevice(EventHandler iScanFinished, string iDeviceAddress, int iScanSeconds)
        {
            StartScan(iScanFinished, iScanSeconds, d => string.Equals(d.Mac, iDeviceAddress, StringComparison.OrdinalIgnoreCase), true);
        }

        void StartScan(EventHandler finished, int seconds, Func<AirDevice, bool> filter, bool one)
        {
            lock (_sync)
            {
                StopScan();
                _scan++;
                _scanFinished = finished;
                _scanEnd = seconds > 0 ? DateTime.UtcNow.AddSeconds(seconds) : DateTime.MaxValue;
                _scanFilter = filter;
                _scanOne = one;
                _scanTimer = new Timer(_ => Advertise(), null, 0, AdvertIntervalMs);
            }
        }

        /// <summary>One round of adverts from the devices in range that the scan looks for; at the scan's end, its finished handler.</summary>
        void Advertise()
        {
            lock (_sync)
            {
                if (_scanTimer == null) return;
                if (DateTime.UtcNow >= _scanEnd)
                {
                    Post(StopScan());
                    return;
                }
                int scan = _scan;
                foreach (var device in _air.Devices.Where(_scanFilter))
                {
                    var payload = device.Advert();
                    if (payload == null) continue;
                    var info = new DeviceInfo(device.Name, device.DeviceId)
                    {
                        Rssi = device.Rssi,
                        ManufacturerSpecificData = new Dictionary<int, byte[]> { { CompanyId, payload } },
                        Services = device.Services.ToList(),
                    };
                    Post(() => { if (scan == _scan) DeviceDiscoveredEvent?.Invoke(this, new DeviceInfoEventArgs(info)); });
                    if (_scanOne)
                    {
                        Post(StopScan());
                        return;
                    }
                }
            }
        }

        /// <summary>Stops the scan (IsScanning is false from now on) and gives back the call of its finished handler.</summary>
        Action StopScan()
        {
            lock (_sync)
            {
                var finished = _scanTimer == null ? null : _scanFinished;
                _scanTimer?.Dispose();
                _scanTimer = null;
                _scanFinished = null;
                return () => finished?.Invoke(this, EventArgs.Empty);
            }
        }

        public void CancelScan() => StopScan()();

        /// <summary>Lets go of the device connected before, without a disconnect event (as closing a GATT client does).</summary>
        public void RemoveAdaptor()
        {
            lock (_sync) Drop();
        }

        AirDevice Drop()
        {
            var device = _device;
            device?.Disconnected();
            _device = null;
            _listeners.Clear();
            return device;
        }

        public void ConnectToDevice(DeviceInfo iDevice, int iMtu, List<ServiceAndCharacteristicsParcel> iServicesAndCharacteristics, bool iBond, EventHandler<SuccessEventArgs> iConnectionEvent)
        {
            Post(() =>
            {
                var device = _air.Devices.FirstOrDefault(d => d.DeviceId == iDevice.DeviceId);
                if (device == null)
                {
                    iConnectionEvent?.Invoke(this, new SuccessEventArgs(iDevice, false, GattError, "device not in range"));
                    DeviceDisconnectEvent?.Invoke(this, new DeviceInfoEventArgs(iDevice));
                    return;
                }
                lock (_sync)
                {
                    Drop();
                    _device = device;
                    _deviceInfo = iDevice;
                    _mtu = DefaultMtu;
                    device.Connected(this);
                }
                iConnectionEvent?.Invoke(this, new SuccessEventArgs(iDevice, true));
                DeviceReadyEvent?.Invoke(this, new DeviceInfoEventArgs(iDevice));
            });
        }

        public bool IsConnected()
        {
            lock (_sync) return _device != null;
        }

        public Guid ConnectedDevice()
        {
            lock (_sync) return _device?.DeviceId ?? Guid.Empty;
        }

        public int MTU() => _mtu;

        public List<Guid> DeviceServices()
        {
            lock (_sync) return _device?.Services.ToList() ?? new List<Guid>();
        }

        /// <summary>
        /// This stub grants any requested MTU exactly as asked, with no upper bound and no failure.
        /// On Android, the MTU reported back is the one negotiated with the device, which can be
        /// lower than requested and is capped at 517.
        /// </summary>
        public void RequestMtu(int iMtu, EventHandler<MtuEventArgs> iConnectionMtuChangeEvent)
        {
            Post(() =>
            {
                _mtu = iMtu;
                iConnectionMtuChangeEvent?.Invoke(this, new MtuEventArgs(iMtu, true));
            });
        }

        public bool NotifyCharacteristic(string iService, string iCharacteristic, EventHandler<CharacteristicReadEventArgs> iDataReceivedEvent, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent)
        {
            var characteristic = new Guid(iCharacteristic);
            lock (_sync)
            {
                if (!Offers(iService)) return false;
                _listeners[characteristic] = iDataReceivedEvent;
                var id = _device.DeviceId;
                Post(() => iDataWrittenEvent?.Invoke(this, new CharacteristicWriteEventArgs(id, characteristic, true)));
            }
            return true;
        }

        public bool ClearCharacteristic(string iService, string iCharacteristic, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent)
        {
            var characteristic = new Guid(iCharacteristic);
            lock (_sync)
            {
                if (!Offers(iService)) return false;
                _listeners.Remove(characteristic);
                var id = _device.DeviceId;
                Post(() => iDataWrittenEvent?.Invoke(this, new CharacteristicWriteEventArgs(id, characteristic, true)));
            }
            return true;
        }

        public bool ReadCharacteristic(string iService, string iCharacteristic, EventHandler<CharacteristicReadEventArgs> iDataReadEvent)
        {
            var characteristic = new Guid(iCharacteristic);
            lock (_sync)
            {
                if (!Offers(iService)) return false;
                var device = _device;
                Post(() =>
                {
                    var data = device.Read(characteristic);
                    iDataReadEvent?.Invoke(this, new CharacteristicReadEventArgs(device.DeviceId, characteristic, data, data == null ? GattError : 0));
                });
            }
            return true;
        }

        /// <summary>The write is acknowledged first, then the device handles it (and may notify).</summary>
        public bool WriteCharacteristic(string iService, string iCharacteristic, byte[] iData, EventHandler<CharacteristicWriteEventArgs> iDataWrittenEvent)
        {
            var characteristic = new Guid(iCharacteristic);
            lock (_sync)
            {
                if (!Offers(iService)) return false;
                var device = _device;
                Post(() =>
                {
                    iDataWrittenEvent?.Invoke(this, new CharacteristicWriteEventArgs(device.DeviceId, characteristic, true, iData.Length));
                    if (device == _device) device.Write(characteristic, iData);
                });
            }
            return true;
        }

        /// <summary>A device's notification, to the app's listener of that characteristic, while connected.</summary>
        public void Notify(AirDevice device, Guid characteristic, byte[] data)
        {
            lock (_sync)
            {
                if (device != _device || !_listeners.TryGetValue(characteristic, out var listener)) return;
                Post(() => listener?.Invoke(this, new CharacteristicReadEventArgs(device.DeviceId, characteristic, data)));
            }
        }

        public void DisconnectGatt()
        {
            lock (_sync)
            {
                if (Drop() == null) return;
                var info = _deviceInfo;
                Post(() => DeviceDisconnectEvent?.Invoke(this, new DeviceInfoEventArgs(info)));
            }
        }

        bool Offers(string service) => _device != null && _device.Services.Contains(new Guid(service));
    }
}
