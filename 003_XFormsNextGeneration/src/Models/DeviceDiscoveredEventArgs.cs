/*
 * Two event argument types: one carries a progress message string, the other a discovered
 * DeviceInfo, each set through its constructor.
 */
using System;

namespace XFormsNextGeneration.Models
{
    public class BleProgressEventArgs : EventArgs
    {
        public BleProgressEventArgs(string iInfo)
        {
            ProgressInfo = iInfo;
        }

        public string ProgressInfo { get; set; }
    }

    public class DeviceDiscoveredEventArgs : EventArgs
    {
        public DeviceDiscoveredEventArgs(DeviceInfo p)
        {
            Peripheral = p;
        }


        /// <summary>
        /// The setter is public, so handlers can replace the peripheral after construction.
        /// </summary>
        public DeviceInfo Peripheral { get; set; }
    }
}
