using System;
namespace XFormsNextGeneration.Models
{
    /// <summary>
    /// Event data to pass to BLE gateway
    /// </summary>
    public class BlePacketEventArgs : EventArgs
    {
        /// <summary>
        /// The array is stored as given, not copied, so later changes by the caller show through
        /// Packet.
        /// </summary>
        public BlePacketEventArgs(byte[] p)
        {
            this.Packet = p;
        }

        public byte[] Packet { get; set; }
    }
}
