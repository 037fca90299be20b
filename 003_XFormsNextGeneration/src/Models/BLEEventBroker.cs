/*
 * Wraps the platform BLE adaptor, obtained through Xamarin.Forms DependencyService, in one lazily
 * created shared object and re-raises each of its five adaptor events as its own event, with the
 * broker as sender. The private constructor subscribes to the adaptor exactly once. Callers attach
 * to the broker's events instead of the adaptor's, and ClearAllHandlers detaches those callers
 * while the broker's own adaptor subscriptions stay in place.
 */
using Nordic_Ble;
using System;

namespace XFormsNextGeneration.Models
{
    /// <summary>
    /// Singleton that creates and manages listener methods for INordicBleAdaptor events
    /// NOTE: This class has been based on up
    /// https://docs.microsoft.com/en-us/aspnet/web-api/overview/advanced/implementing-the-event-broker-pattern-cs
    /// </summary>
    public class BLEEventBroker
    {
        private static BLEEventBroker instance = null;
        private static readonly object syncRoot = new Object();

        public event EventHandler<DeviceInfoEventArgs> DeviceDiscoveredEvent;

        public event EventHandler<DeviceInfoEventArgs> DeviceReadyEvent;

        public event EventHandler<DeviceInfoEventArgs> DeviceDisconnectEvent;

        public event EventHandler<MtuEventArgs> ConnectionMtuChangeEvent;

        public event EventHandler<LogEventArgs> LogEvent;


        public INordicBleAdaptor Adaptor { get; }

        public static BLEEventBroker Instance
        {
            get
            {
                // Double-checked locking: the outer test avoids taking the lock once the broker
                // exists, and the inner test stops two threads that both passed the outer test
                // from each constructing a broker.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new BLEEventBroker();
                    }
                }
                return instance;
            }
        }

        private BLEEventBroker()
        {
            Adaptor = Xamarin.Forms.DependencyService.Get<INordicBleAdaptor>();
            Adaptor.DeviceDiscoveredEvent += _adaptor_DeviceDiscoveredEvent;
            Adaptor.DeviceReadyEvent += _adaptor_DeviceReadyEvent;
            Adaptor.ConnectionMtuChangeEvent += _adaptor_ConnectionMtuChangeEvent;
            Adaptor.DeviceDisconnectEvent += _adaptor_DeviceDisconnectEvent;
            Adaptor.LogEvent += _adaptor_LogEvent;
        }

        private void _adaptor_LogEvent(object sender, LogEventArgs e)
        {
            // The null-conditional call means adaptor events that arrive while nobody is
            // subscribed are simply dropped.
            LogEvent?.Invoke(this, e);
        }

        private void _adaptor_DeviceDiscoveredEvent(object sender, DeviceInfoEventArgs e)
        {
            DeviceDiscoveredEvent?.Invoke(this, e);
        }

        private void _adaptor_DeviceReadyEvent(object sender, DeviceInfoEventArgs e)
        {
            DeviceReadyEvent?.Invoke(this, e);
        }

        private void _adaptor_DeviceDisconnectEvent(object sender, DeviceInfoEventArgs e)
        {
            DeviceDisconnectEvent?.Invoke(this, e);
        }

        private void _adaptor_ConnectionMtuChangeEvent(object sender, MtuEventArgs e)
        {
            ConnectionMtuChangeEvent?.Invoke(this, e);
        }

        public void ClearAllHandlers()
        {
            // Nulling the backing delegates removes every subscriber at once. The adaptor still
            // calls the forwarding handlers, which then do nothing until new subscribers attach.
            DeviceDiscoveredEvent = null;
            DeviceReadyEvent = null;
            DeviceDisconnectEvent = null;
            ConnectionMtuChangeEvent = null;
            LogEvent = null;
        }
    }
}
