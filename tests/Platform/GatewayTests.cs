using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.Platform.Phone;

namespace Tests.Platform
{
    /// <summary>
    /// The gateway jobs through the host, against the backend stand-in and the gateways of stubs/Platform/devices.json:
    /// 00:1E:C0:00:00:01 not commissioned, :02 commissioned to virtual ID 999 (not in the route), :03 commissioned to
    /// route gateway 102 (GW South) with an older configuration. The app's tunnel listens on the fixed port 8883, so
    /// these tests run one at a time.
    /// </summary>
    [Collection("Radio")]
    public class GatewayTests
    {
        const string Gateway1 = "00:1E:C0:00:00:01";
        const string Gateway2 = "00:1E:C0:00:00:02";
        const string Gateway3 = "00:1E:C0:00:00:03";

        /// <summary>Logs in on a new data folder and opens Scan gateway.</summary>
        static Phone ScanGateways(Backend backend, string devices = null)
        {
            // With a devices file, its path goes to the phone's environment as XFNG_DEVICES;
            // otherwise the platform's own devices.json is used.
            var phone = devices == null ? new Phone(NewDataFolder()) : new Phone(NewDataFolder(), ("XFNG_DEVICES", devices));
            phone.LogIn(backend);
            TapAbove(phone, R("START_SCAN_GATEWAY"));
            return phone;
        }

        /// <summary>Taps the numbered line nearest above the text (a menu entry's or a list row's).</summary>
        static string TapAbove(Phone phone, string text)
        {
            // The screen is cut at the first occurrence of the text, and the last numbered line
            // before it is tapped. For example, with "[3] item:" above "  00:1E:C0:00:00:01",
            // tapping that MAC sends "tap 3". A text not on the screen makes Substring throw.
            var before = phone.Screen.Substring(0, phone.Screen.IndexOf(text, StringComparison.Ordinal));
            var numbers = Regex.Matches(before, @"^\s*\[(\d+)\]", RegexOptions.Multiline);
            return phone.Do("tap " + numbers[numbers.Count - 1].Groups[1].Value);
        }

        /// <summary>Taps a gateway's row and waits for its page (the connection runs through the tunnel).</summary>
        static string Connect(Phone phone, string mac)
        {
            TapAbove(phone, mac);
            // When the commissioning page is already showing, the screen is returned as is;
            // otherwise the host is sent one "wait 10" and its next screen is returned.
            return phone.Screen.Contains("# " + R("COMMISSION_GATEWAY")) ? phone.Screen : phone.Do("wait 10");
        }

        /// <summary>The lines of a gateway's row in the scan list.</summary>
        static string Row(string screen, string mac)
        {
            var start = screen.IndexOf(mac, StringComparison.Ordinal);
            // A row ends where the next numbered line starts, at its "] ", or at the end of the
            // screen when no line follows.
            var end = screen.IndexOf("] ", start, StringComparison.Ordinal);
            return screen.Substring(start, (end < 0 ? screen.Length : end) - start);
        }

        [Fact]
        public void ScanGatewayListsTheGatewaysInRangeWithTheirSignalAndState()
        {
            using var backend = new Backend();
            using var phone = ScanGateways(backend);
            Assert.Contains("# " + R("SCAN_GATEWAY_TITLE"), phone.Screen);
            // Each row lists its signal icon, the MAC and its state, indented two spaces;
            // commissioned rows end with the check icon.
            Assert.Contains("icon: rssi_4\n  " + Gateway1 + "\n  " + R("GATEWAY_NOT_COMMISSIONED") + "\n", phone.Screen);
            Assert.Contains("icon: rssi_2\n  " + Gateway2 + "\n  " + R("DEVICE_NOT_IN_ROUTE") + "\n  icon: baseline-check-24px", phone.Screen);
            Assert.Contains("icon: rssi_3\n  " + Gateway3 + "\n  GW South\n  icon: baseline-check-24px", phone.Screen);
        }

        [Fact]
        public void TheGatewayOfAQrLabelIsConnected()
        {
            using var backend = new Backend();
            using var phone = ScanGateways(backend);
            phone.Tap("button: QR");
            Assert.Contains(R("SCAN_GATEWAY_INSTRUCTION_QR"), phone.Screen);
            // The "camera" command hands the host an image file holding the QR label of gateway 1.
            phone.Do("camera " + Path.Combine(AppContext.BaseDirectory, "gateway-label.png"));
            if (!phone.Screen.Contains("# " + R("COMMISSION_GATEWAY"))) phone.Do("wait 10");
            Assert.Contains("ID: " + Gateway1 + "\n" + R("GATEWAY_NOT_COMMISSIONED"), phone.Screen);
        }

        [Fact]
        public void AGatewayCommissionedToARouteGatewayAdvertisesItsVirtualIdAndIsReported()
        {
            using var backend = new Backend();
            using var phone = ScanGateways(backend);
            Connect(phone, Gateway1);
            phone.Tap("button: " + R("COMMISSION"));
            // The route gateway is chosen from the list by tapping the numbered line above its
            // name.
            TapAbove(phone, "GW North");
            phone.Tap("button: " + R("COMMISSION"));
            Assert.Contains(R("COMMISSIONING_SUCCESSFUL"), phone.Screen);
            phone.Tap("button: " + R("DONE"));
            Assert.Contains(R("GATEWAY_COMMISSIONED") + "\n", phone.Screen);
            Assert.Contains("Gateway\nGW North\nLocation\nMill/GW North\n", phone.Screen);

            phone.Tap("button: " + R("SCAN_NEXT"));
            // After a new scan, gateway 1's row shows the route gateway's name and the check icon
            // in place of the not-commissioned text.
            Assert.Contains(Gateway1 + "\n  GW North\n  icon: baseline-check-24px", phone.Screen);
            phone.Do("back");
            TapAbove(phone, R("START_REPORT"));
            // The report's item is checked and dated: a two-digit day, a word, a comma and a
            // four-digit year.
            Assert.Matches(@"\] item:\n  \[\d+\] checkbox: \[x\]\n  \[\d+\] \d\d \w+, \d{4}\n", phone.Screen);
        }

        /// <summary>A gateway that rejects the configuration: the failure is shown, with one more try.</summary>
        [Fact]
        public void AGatewayThatRejectsTheConfigurationIsShownAsNotCommissioned()
        {
            var devices = Path.Combine(NewDataFolder(), "devices.json");
            // A devices file with one gateway whose failConfiguration flag is set, written into
            // its own new folder.
            File.WriteAllText(devices, "{ \"gateways\": [ { \"mac\": \"00:1E:C0:00:00:05\", \"name\": \"GW-000005\", \"virtualId\": 0, \"failConfiguration\": true } ] }");
            using var backend = new Backend();
            using var phone = ScanGateways(backend, devices);
            Connect(phone, "00:1E:C0:00:00:05");
            phone.Tap("button: " + R("COMMISSION"));
            TapAbove(phone, "GW North");
            phone.Tap("button: " + R("COMMISSION"));
            if (!phone.Screen.Contains(R("COMMISSIONING_UNSUCCESSFUL"))) phone.Do("wait 10");
            Assert.Contains(R("COMMISSIONING_UNSUCCESSFUL"), phone.Screen);
            Assert.Contains("] button: " + R("TRY_AGAIN"), phone.Screen);
        }

        [Fact]
        public void AnOlderConfigurationOfACommissionedGatewayIsUpdated()
        {
            using var backend = new Backend();
            using var phone = ScanGateways(backend);
            Connect(phone, Gateway3);
            Assert.Contains("Gateway\nGW South\n", phone.Screen);
            phone.Tap("button: " + R("UPDATE_COMMISSIONING"));
            phone.Tap("button: " + R("UPDATE_GATEWAY"));
            Assert.Contains(R("UPDATE_SUCCESSFUL"), phone.Screen);
            phone.Tap("button: " + R("DONE"));
            Assert.DoesNotContain(R("UPDATE_COMMISSIONING"), phone.Screen);
            Assert.Contains("] button: " + R("DECOMMISSION"), phone.Screen);
        }

        [Fact]
        public void ADecommissionedGatewayAdvertisesAsNotCommissioned()
        {
            using var backend = new Backend();
            using var phone = ScanGateways(backend);
            Connect(phone, Gateway3);
            phone.Tap("button: " + R("DECOMMISSION"));
            phone.Tap("button: " + R("DECOMMISSION"));
            Assert.Contains(R("DECOMMISSIONING_SUCCESSFUL"), phone.Screen);
            phone.Tap("button: " + R("DONE"));
            Assert.Contains("ID: " + Gateway3 + "\n" + R("GATEWAY_NOT_COMMISSIONED"), phone.Screen);
            phone.Tap("button: " + R("SCAN_NEXT"));
            Assert.Contains(Gateway3 + "\n  " + R("GATEWAY_NOT_COMMISSIONED") + "\n", phone.Screen);
        }

        [Fact]
        public void ACommissionedGatewayNotInTheRouteIsRefused()
        {
            using var backend = new Backend();
            using var phone = ScanGateways(backend);
            TapAbove(phone, Gateway2);
            // Gateway 2's virtual ID (999) is not in the route, so tapping its row opens an error
            // dialog; typing the Close text answers it and leaves the scan list.
            Assert.Contains("---- dialog ----\n" + R("ERROR") + "\n" + R("GATEWAY_WRONG_BROKER_TEXT") + "\n", phone.Screen);
            phone.Do(R("CLOSE"));
            Assert.Contains("# " + R("SCAN_GATEWAY_TITLE"), phone.Screen);
        }

        /// <summary>
        /// The gateway's broker lets the app in with the hash of the MAC while not commissioned (the jobs above) and of
        /// the configuration's broker password once commissioned: a gateway holding another password refuses the app.
        /// </summary>
        [Fact]
        public void AGatewayWhoseBrokerPasswordIsNotTheRoutesRefusesTheApp()
        {
            var devices = Path.Combine(NewDataFolder(), "devices.json");
            // A commissioned gateway (virtual ID 101, configurationCrc 1) whose broker password is
            // not the route's, so its broker refuses the app's hashed password.
            File.WriteAllText(devices, "{ \"gateways\": [ { \"mac\": \"00:1E:C0:00:00:04\", \"name\": \"GW-000004\", \"virtualId\": 101, \"configurationCrc\": 1, \"brokerPassword\": \"not the route's\" } ] }");
            using var backend = new Backend();
            using var phone = ScanGateways(backend, devices);
            TapAbove(phone, "00:1E:C0:00:00:04");
            // The refusal dialog may come only after the connection attempt ends, so a longer wait
            // is allowed here.
            if (!phone.Screen.Contains("---- dialog ----")) phone.Do("wait 20");
            Assert.Contains("---- dialog ----\n" + R("UNABLE_CONNECT_GATEWAY") + "\n" + R("GATEWAY_WRONG_BROKER_TEXT") + "\n", phone.Screen);
        }
    }
}
