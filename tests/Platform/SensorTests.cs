using System;
using System.IO;
using Xunit;
using static Tests.Platform.Phone;

namespace Tests.Platform
{
    /// <summary>
    /// The sensor jobs through the host, against the backend stand-in and the sensors of stubs/Platform/devices.json, found
    /// from their NFC tags: 00:1E:C0:10:00:01 a V1 sensor (firmware 3.1) not commissioned, :02 firmware 2.9 commissioned to
    /// Feed Pump Motor, :03 firmware 3.2 commissioned to Dryer Fan NDE, :04 an NB-IoT sensor, :05 a V1 sensor for a relay
    /// node, :06 one that answers every configuration as failed. In the radio's collection: the gateway scan of the first
    /// job is one.
    /// </summary>
    [Collection("Radio")]
    public class SensorTests
    {
        const string Sensor1 = "00:1E:C0:10:00:01";

        /// <summary>Logs in on a new data folder and opens Scan sensor.</summary>
        static Phone ScanSensor(Backend backend, string devices = null)
        {
            var phone = devices == null ? new Phone(NewDataFolder()) : new Phone(NewDataFolder(), ("XFNG_DEVICES", devices));
            phone.LogIn(backend);
            AfterLoginTests.TapRow(phone, R("START_SCAN_SENSOR"));
            return phone;
        }

        /// <summary>Commissions the sensor whose page is open to the location at the end of the path (functional location, asset, location).</summary>
        static string Commission(Phone phone, params string[] path)
        {
            phone.Tap("button: " + R("COMMISSION"));
            foreach (var step in path) AfterLoginTests.TapRow(phone, step);
            return phone.Tap("button: " + R("COMMISSION"));
        }

        [Fact]
        public void ASensorsTagOpensItsPageAndAnEmptyTagListsTheSensorsInRangeAlsoAfterAGatewayScan()
        {
            using var backend = new Backend();
            using var phone = ScanSensor(backend);
            phone.Do("back");
            AfterLoginTests.TapRow(phone, R("START_SCAN_GATEWAY"));
            phone.Do("back");
            AfterLoginTests.TapRow(phone, R("START_SCAN_SENSOR"));

            // A tag whose sensor is not in range is told, and a tag tapped after it is read.
            phone.Do("nfc mac 00:1E:C0:10:00:99");
            if (!phone.Screen.Contains("---- dialog ----")) phone.Do("wait 30");
            Assert.Contains("---- dialog ----\n" + R("SENSOR_NOT_FOUND"), phone.Screen);
            phone.Do(R("CLOSE"));
            phone.Do("nfc mac " + Sensor1);
            Assert.Contains("ID: " + Sensor1 + "\n" + R("SENSOR_NOT_COMMISSIONED") + "\n", phone.Screen);
            Assert.Contains("Firmware\n3.1\n", phone.Screen);
            phone.Do("back");
            phone.Do("nfc empty");
            Assert.Contains(R("SCAN_SENSOR_SELECT_SENSOR"), phone.Screen);
            Assert.Contains("  00:1E:C0:10:00:02\n  Feed Pump Motor\n  icon: baseline-check-24px\n", phone.Screen);
            Assert.Contains("  " + Sensor1 + "\n  " + R("GATEWAY_NOT_COMMISSIONED") + "\n", phone.Screen);
        }

        /// <summary>A sensor whose configuration characteristic holds bytes without the control byte opens as not commissioned.</summary>
        [Fact]
        public void ASensorWhoseConfigurationLacksItsControlByteOpensItsPage()
        {
            var devices = Path.Combine(NewDataFolder(), "devices.json");
            File.WriteAllText(devices, "{ \"sensors\": [ { \"mac\": \"00:1E:C0:10:00:07\", \"name\": \"IMX1-100007\", \"virtualId\": 0, \"configuration\": \"0B0201FF\" } ] }");
            using var backend = new Backend();
            using var phone = ScanSensor(backend, devices);
            phone.Do("nfc mac 00:1E:C0:10:00:07");
            if (!phone.Screen.Contains("ID: 00:1E:C0:10:00:07")) phone.Do("wait 10");
            Assert.Contains("ID: 00:1E:C0:10:00:07\n" + R("SENSOR_NOT_COMMISSIONED") + "\n", phone.Screen);
        }

        [Fact]
        public void AV1SensorCommissionedToALocationAdvertisesItAndItsMacIsInTheReport()
        {
            using var backend = new Backend();
            using var phone = ScanSensor(backend);
            phone.Do("nfc mac " + Sensor1);
            Assert.Contains(R("COMMISSIONING_SUCCESSFUL"), Commission(phone, "Paper Machine 1", "Dryer Fan", "Dryer Fan DE"));
            phone.Tap("button: " + R("DONE"));
            Assert.Contains(R("SENSOR_COMMISSIONED") + "\n", phone.Screen);
            phone.Tap("button: " + R("DONE"));
            Assert.Contains("  " + Sensor1 + "\n  Dryer Fan DE\n  icon: baseline-check-24px\n", phone.Do("nfc empty"));

            phone.Do("tap 1");
            phone.Do("back");
            AfterLoginTests.TapRow(phone, R("START_REPORT"));
            var pdf = phone.Tap("button: " + R("GENERATE_PDF"));
            var text = Part003.PdfReportTests.PdfText(new Uri(pdf.Substring(pdf.IndexOf("web: ") + 5).Split('\n')[0]).LocalPath);
            Assert.Contains("Dryer Fan DE", text);
            Assert.Contains("001EC0100001", text);
        }

        /// <summary>The configuration goes in packets with a chained CRC, which the sensor checks before it takes it.</summary>
        [Fact]
        public void AnNBSensorIsCommissionedThroughThePacketProtocol()
        {
            using var backend = new Backend();
            using var phone = ScanSensor(backend);
            phone.Do("nfc mac 00:1E:C0:10:00:04");
            Assert.Contains(R("COMMISSIONING_SUCCESSFUL"), Commission(phone, "Paper Machine 1", "Stock Pump", "Stock Pump NB"));
            phone.Tap("button: " + R("DONE"));
            Assert.Contains(R("SENSOR_COMMISSIONED") + "\n", phone.Screen);
            Assert.Contains("Location Tag\nStock Pump NB\n", phone.Screen);
        }

        [Fact]
        public void ARelayNodeIsCommissionedToARouteGateway()
        {
            using var backend = new Backend();
            using var phone = ScanSensor(backend);
            phone.Do("nfc mac 00:1E:C0:10:00:05");
            phone.Tap("button: " + R("COMMISSION_RELAY"));
            AfterLoginTests.TapRow(phone, "GW North");
            AfterLoginTests.TapRow(phone, "Relay Hall A");
            Assert.Contains(R("COMMISSIONING_SUCCESSFUL"), phone.Tap("button: " + R("COMMISSION")));
            phone.Tap("button: " + R("DONE"));
            Assert.Contains(R("RELAY_COMMISSIONED") + "\n", phone.Screen);
            Assert.Contains("Relay Hall A\n", phone.Screen);
            Assert.Contains("Connection\nGW North\n", phone.Screen);
        }

        /// <summary>Offline, a commissioned sensor is left in flight mode, and a tag of one already assigned puts it into mesh mode.</summary>
        [Fact]
        public void OfflineCommissioningLeavesTheSensorInFlightModeAndPutsAnAssignedOneIntoMeshMode()
        {
            using var backend = new Backend();
            using var phone = new Phone(NewDataFolder());
            phone.LogIn(backend);
            phone.Do("tap " + phone.Numbers(R("SUPPORT_OFFLINE_COMMISSIONING") + " (toolbar)")[1]);
            phone.Tap("switch: off");
            phone.Do("back");
            AfterLoginTests.TapRow(phone, R("START_SCAN_SENSOR"));
            phone.Do("nfc mac " + Sensor1);
            Assert.Contains(R("SENSOR_HAS_BEEN_OFFLINE_COMM"), Commission(phone, "Paper Machine 1", "Dryer Fan", "Dryer Fan NDE"));
            phone.Tap("button: " + R("DONE"));
            phone.Tap("button: " + R("DONE"));
            phone.Do("nfc mac 00:1E:C0:10:00:02");
            Assert.Contains("---- dialog ----\n" + R("SUPPORT_OFFLINE_COMMISSIONING") + "\nSensor 00:1E:C0:10:00:02 (Feed Pump Motor) has been placed into mesh mode.", phone.Screen);
        }

        /// <summary>Below firmware 3.0 with a zeroed configuration, from 3.0 with a factory reset and a scan for the reset sensor.</summary>
        [Fact]
        public void SensorsBelowAndFrom3_0AreDecommissioned()
        {
            using var backend = new Backend();
            using var phone = ScanSensor(backend);
            foreach (var sensor in new[] { "00:1E:C0:10:00:02", "00:1E:C0:10:00:03" })
            {
                phone.Do("nfc mac " + sensor);
                phone.Tap("button: " + R("DECOMMISSION"));
                Assert.Contains(R("DECOMMISSIONING_SUCCESSFUL"), phone.Tap("button: " + R("DECOMMISSION")));
                phone.Tap("button: " + R("DONE"));
                Assert.Contains("ID: " + sensor + "\n" + R("SENSOR_NOT_COMMISSIONED") + "\n", phone.Screen);
                phone.Do("back");
            }
            Assert.Contains("  00:1E:C0:10:00:03\n  " + R("GATEWAY_NOT_COMMISSIONED") + "\n", phone.Do("nfc empty"));
        }

        [Fact]
        public void ASensorThatFailsTheConfigurationGivesTheCodesMessage()
        {
            using var backend = new Backend();
            using var phone = ScanSensor(backend);
            phone.Do("nfc mac 00:1E:C0:10:00:06");
            Assert.Contains(R("COMMISSIONING_UNSUCCESSFUL") + "\n[2] button: " + R("TRY_AGAIN"), Commission(phone, "Boiler House", "Feed Pump", "Feed Pump Bearing"));
        }
    }
}
