/*
 * Checks the byte frames that sensor jobs rely on. The first test sends a V1 configuration through
 * BLESensor to a scanned device over the registered radio, disconnects, reconnects, and expects
 * the configuration read at reconnection to equal the one written. The second fixes the
 * little-endian layout of an NB packet. Connect is the shared step that scans for a MAC, waits for
 * the discovery event, then connects and waits for the callback, each within the Patience limit.
 */
using System;
using System.Threading.Tasks;
using Google.Protobuf;
using NextGenerationDataService;
using NextGenerationDataService.Utils;
using Phase1;
using Xamarin.Forms;
using XFormsNextGeneration.Models;
using Xunit;

namespace Tests.Part003
{
    /// <summary>
    /// The frames the sensor jobs rest on, written by the app's own code: the configuration frame of a V1 sensor, through
    /// BLESensor in this process over the stand-in radio and sensor 00:1E:C0:10:00:01 of stubs/Platform/devices.json, and
    /// a packet of the NB packet protocol (whose chained CRC the NB job's sensor checks).
    /// </summary>
    [Collection("003 app state")]
    public class SensorFrameTests
    {
        static readonly TimeSpan Patience = TimeSpan.FromSeconds(20);

        static async Task Connect(BLESensor sensor, string mac)
        {
            var found = new TaskCompletionSource<DeviceInfo>();
            // The handler is attached before the scan starts so an early discovery is not missed;
            // TrySetResult ignores further discoveries of the same device.
            EventHandler<DeviceDiscoveredEventArgs> discovered = (s, e) => found.TrySetResult(e.Peripheral);
            sensor.DeviceDiscoveredEvent += discovered;
            await sensor.ScanForDevice(mac);
            // WaitAsync throws TimeoutException once Patience passes, so a device that never
            // appears fails the test instead of hanging it.
            var device = await found.Task.WaitAsync(Patience);
            sensor.DeviceDiscoveredEvent -= discovered;
            var connected = new TaskCompletionSource<bool>();
            await sensor.Connect(device, (s, e) => connected.TrySetResult(e.Success));
            Assert.True(await connected.Task.WaitAsync(Patience));
        }

        [Fact]
        public async Task AV1ConfigurationOver127BytesCarriesAThirdHeaderByteAndIsReadBackAtTheNextConnection()
        {
            // Device services and the radio must be registered before BLESensor is created.
            Device.PlatformServices = new global::Platform.PhonePlatformServices(new global::Platform.UiThread());
            DependencyService.Register<INordicBleAdaptor, global::Platform.Ble.Radio>();
            var configuration = new Configuration2V1
            {
                VIRTUALID = 1001, MESHPANID = 4353, NODETYPE = 1, TIMESTAMP = 1793491200,
                MESHENCRYPTIONKEY = ByteString.CopyFrom(Guid.NewGuid().ToByteArray()), USERID = ByteString.CopyFrom(Guid.NewGuid().ToByteArray()),
                LOCATIONSTRING = ByteString.CopyFromUtf8("Mill/Paper Machine 1/Dryer Fan/Dryer Fan DE, drive end bearing, horizontal"),
            };
            // The CRC is computed over the finished fields with a seed of uint.MaxValue and stored
            // back in the message.
            configuration.CONFIGURATION2CRC = NGCRC32.calcCrc_Configuration2V1(configuration, uint.MaxValue);
            // The long location string takes the encoded size past 127 bytes, the case the test
            // name says needs a third header byte.
            Assert.InRange(configuration.CalculateSize(), 128, 244);
            var route = new NGRoute(Guid.NewGuid());
            var location = new NGSensorLocation(route, 1001, "Dryer Fan DE") { TypeOfSensor = NodeType.MeshNode, Config2 = new Configuration2 { Configuration2V1 = configuration } };
            Globals.Route = route;
            Globals.User = new NGUser(Guid.NewGuid());
            var sensor = new BLESensor(_ => { });
            await Connect(sensor, "00:1E:C0:10:00:01");

            var written = new TaskCompletionSource<bool>();
            // Success is reported through the callback, not the returned task, so the test waits
            // on it separately.
            await sensor.WriteCustomData((s, e) => written.TrySetResult(e.Success), null, location);
            Assert.True(await written.Task.WaitAsync(Patience));
            await sensor.Disconnect();
            await Connect(sensor, "00:1E:C0:10:00:01");

            // Generated protobuf messages compare field by field, so this checks that every field,
            // the CRC included, survived the round trip.
            Assert.Equal(configuration, sensor.LastReadConfiguration?.Configuration2V1);
        }

        [Fact]
        public void AnNBPacketIsItsLittleEndianHeaderThenItsData()
        {
            var packet = new SensorBleData
            {
                CurrentPart = 0x0102, TotalParts = 0x0304, Crc32Value = 0x05060708, UpdateType = SensorBleData.FotaUpdateType.Commissioning, Size = 2,
                Data = new byte[] { 0xAA, 0xBB },
            };
            // Each field is written low byte first: 0x0102 gives 02 01, 0x0304 gives 04 03,
            // 0x05060708 gives 08 07 06 05; then one byte each for the update type (3) and the
            // size (2), then the data.
            Assert.Equal(new byte[] { 0x02, 0x01, 0x04, 0x03, 0x08, 0x07, 0x06, 0x05, 3, 2, 0xAA, 0xBB }, packet.Serialise());
        }
    }
}
