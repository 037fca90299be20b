// A stand-in of the Bluetooth LE devices in the air around the phone, written for this project: each
// device has a MAC, a name, a signal strength, the advert it sends (manufacturer data of company 1038)
// and GATT characteristics that the radio reads, writes and has notify. The devices are listed in a
// plain JSON file beside the host (devices.json), or in the file $XFNG_DEVICES names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Platform.Ble
{
    /// <summary>What every device in the air has: its address, advert and GATT characteristics.</summary>
    public abstract class AirDevice
    {
        /// <summary>The Bluetooth address, e.g. 00:1E:C0:00:00:01.</summary>
        public string Mac { get; set; }
        public string Name { get; set; }
        public int Rssi { get; set; } = -60;

        public byte[] MacBytes => Mac.Split(':').Select(b => Convert.ToByte(b, 16)).ToArray();

        /// <summary>The id Android gives the device: the MAC in the last group of a Guid.</summary>
        public Guid DeviceId => new Guid("00000000-0000-0000-0000-" + Mac.Replace(":", ""));

        /// <summary>The GATT services the device offers (and advertises).</summary>
        public abstract IEnumerable<Guid> Services { get; }

        /// <summary>The manufacturer data of the advert, after the company id; null while not advertising.</summary>
        public abstract byte[] Advert();

        /// <summary>The radio the phone is connected to this device through, null while not connected.</summary>
        protected Radio Link { get; private set; }

        public virtual void Connected(Radio radio) => Link = radio;

        public virtual void Disconnected() => Link = null;

        /// <summary>The value read from a characteristic, or null when the read fails.</summary>
        public virtual byte[] Read(Guid characteristic) => null;

        /// <summary>The phone wrote to a characteristic (its write was acknowledged already).</summary>
        public virtual void Write(Guid characteristic, byte[] data)
        {
        }

        /// <summary>Sends a notification on a characteristic, when the phone is connected and listens to it.</summary>
        protected void Notify(Guid characteristic, byte[] data) => Link?.Notify(this, characteristic, data);

        /// <summary>Writes a big-endian value into the advert.</summary>
        protected static void Put(byte[] advert, int index, int size, long value)
        {
            for (int i = size - 1; i >= 0; i--, value >>= 8) advert[index + i] = (byte)value;
        }
    }

    /// <summary>The devices listed in the data file.</summary>
    public class Air
    {
        public List<GatewayDevice> Gateways { get; set; } = new List<GatewayDevice>();

        public IEnumerable<AirDevice> Devices => Gateways;

        public static Air Load()
        {
            var path = Environment.GetEnvironmentVariable("XFNG_DEVICES");
            if (string.IsNullOrEmpty(path)) path = Path.Combine(AppContext.BaseDirectory, "devices.json");
            if (!File.Exists(path)) return new Air();
            return JsonSerializer.Deserialize<Air>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip });
        }
    }
}
