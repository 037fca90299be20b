/*
 * Event arguments carrying one DeviceInfo; Device has a public setter, so a handler can replace
 * it.
 */
using System;

namespace XFormsNextGeneration.Models
{
    public class DeviceInfoEventArgs : EventArgs
    {
        public DeviceInfoEventArgs(DeviceInfo d)
        {
            Device = d;
        }

        public DeviceInfo Device
        {
            get; set;
        }
    }
}
