/*
 * Decodes raw advertisement bytes into gateway and sensor adverts through
 * AdvertHelper.CreateAdvert, which returns a typed advert only for the company identifier the app
 * expects. A separate test rebuilds the gateway password hash by hand to check
 * GatewayPasswordHash.HashPassword.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using XFormsNextGeneration.Models;
using Xunit;

namespace Tests.Part003
{
    public class AdvertAndHashTests
    {
        [Fact]
        public void Gateway_advert_is_read_from_its_bytes()
        {
            // type NG_Gateway, sub type 0, MAC, hw 1.1, fw 0x055B, state DEFAULT, status, virtual id
            byte[] data = { 0x02, 0x00, 0xC0, 0x01, 0x02, 0x03, 0x04, 0x05, 0x11, 0x05, 0x5B, 0x00, 0x00, 0x41, 0x00, 0x00, 0x30, 0x39 };
            // CreateAdvert picks the advert class from the bytes; IsType fails unless a
            // GatewayAdvert comes back.
            var advert = Assert.IsType<GatewayAdvert>(AdvertHelper.CreateAdvert(BLEBase.CALNORA_COMPANY_IDENTIFIER_CODE, data));

            // Bytes C0 01 02 03 04 05 come back as an upper-case hex string with no separators.
            Assert.Equal("C00102030405", advert.HardwareIdAsMacAddressString());
            Assert.Equal(0x11, advert.HardwareVersion);
            // The firmware bytes 0x05 0x5B are split into a major of 0x55 and a minor of 0xB, the
            // low four bits.
            Assert.Equal(new Version(0x55, 0xB), advert.GetFirmwareVersion());
            Assert.Equal(GatewayAdvert.GatewayStatus.NtpTimeNotSynchronised | GatewayAdvert.GatewayStatus.BackendNotConnected, advert.Status);
            // The last two bytes 0x30 0x39 give 0x3039, which is 12345.
            Assert.Equal(12345, advert.VirtualID);
            // The same bytes under another company identifier give null rather than an advert.
            Assert.Null(AdvertHelper.CreateAdvert(76, data));
        }

        [Fact]
        public void Sensor_advert_is_read_from_its_bytes()
        {
            var data = new byte[0x18];
            data[0] = 0x01;                                   // NG sensor, sub type V1
            Array.Copy(new byte[] { 0xD0, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E }, 0, data, 2, 6);
            data[0x09] = 0x00; data[0x0A] = 0x31;             // firmware 3.1
            data[0x0B] = (byte)SensorAdvert.SensorModuleState.BLEON;
            // The four bytes 00 00 01 00 give 0x0100, which is 256.
            data[0x0F] = 0x00; data[0x10] = 0x00; data[0x11] = 0x01; data[0x12] = 0x00;  // virtual id 256
            data[0x13] = 87;                                  // battery

            var advert = Assert.IsType<SensorAdvert>(AdvertHelper.CreateAdvert(BLEBase.CALNORA_COMPANY_IDENTIFIER_CODE, data));
            Assert.Equal(SensorAdvert.SensorModuleState.BLEON, advert.State);
            Assert.Equal(256, advert.VirtualID);
            Assert.Equal(87, advert.BatteryLevel);

            // Changing the state byte in the array after the advert was made changes what the
            // advert reports: in flight mode the virtual id and battery level are expected to read
            // as 0.
            data[0x0B] = (byte)SensorAdvert.SensorModuleState.FLIGHT_MODE;
            Assert.Equal(0, advert.VirtualID);
            Assert.Equal(0, advert.BatteryLevel);
        }

        [Fact]
        public void Gateway_password_is_the_sha256_of_the_rotated_negated_bytes()
        {
            byte[] mac = { 0x01, 0x02, 0x80, 0x00 };
            string hash = GatewayPasswordHash.HashPassword((byte[])mac.Clone());

            // Rotating 01 02 80 00 right by one byte gives 00 01 02 80; each byte is then negated
            // modulo 256 (0x01 becomes 0xFF, 0x02 becomes 0xFE, 0x80 stays 0x80).
            byte[] expectedInput = { 0x00, 0xFF, 0xFE, 0x80 };   // rotated right: 00 01 02 80, then negated
            // The hash is compared as lower-case hex, two digits per byte.
            string expected = string.Concat(SHA256.HashData(expectedInput).Select(b => b.ToString("x2")));
            Assert.Equal(expected, hash);
        }
    }
}
