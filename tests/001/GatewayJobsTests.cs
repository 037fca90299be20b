/*
 * Round-trips the gateway messages of 001 through their frames: the configuration the app sends,
 * and the status, configuration result and firmware file messages it reads. Each test fills an
 * object with distinctive values, frames it, decodes it with the matching Deserialize and compares
 * the fields. The configuration test follows the app's order of steps: the CRC is computed and
 * stored first, the object is then turned into a message kept on an NGGateway, and that message is
 * framed. The stored CRC must equal one recomputed from the decoded copy.
 */
using System;
using Google.Protobuf;
using NextGenerationDataService;
using NextGenerationDataService.Gateway;
using NextGenerationDataService.Gateway.GatewayMessages;
using NextGenerationDataService.Utils;
using Xunit;

namespace Tests.NextGenerationDataService001
{
    /// <summary>The gateway side of 001: what the app sends to and reads from a gateway.</summary>
    public class GatewayJobsTests
    {
        [Fact]
        public void GatewayConfiguration_IsFramedForTheGatewayAndReadBackWithItsCrc()
        {
            var config = new NGGatewayConfiguration2
            {
                VirtualID = 10001,
                UserID = Guid.NewGuid(),
                Timestamp = new DateTime(2024, 5, 1, 12, 0, 0),
                LocationString = "Pump house",
                GatewayName = "Gateway 1",
                NGMeshConfiguration = new NGMeshConfiguration { EncryptionKey = Guid.NewGuid().ToString(), PANID = 12345 },
                NGNetworkConfiguration = new NGNetworkConfiguration
                {
                    ConnectionType = NGEnums.NetworkType.Wifi,
                    AddressingMethod = AddressingMethod.Static,
                    IPAddress = "192.168.1.109",
                    WifiSSID = "plant-wifi",
                    WIFISECURITYMODE = NGEnums.CM_WiFiSecurity.WPA2_Enterprise,
                    WIFIEAPAUTHENTICATIONTYPE = NGEnums.eWiFiEAPAuthentication.TTLS,
                    MobileServiceType = NGEnums.MobileServiceType.FourG
                },
                NGBackendConfiguration = new NGBackendConfiguration { Username = "gw", MqttBackendAddress = "broker.example", MqttBackendPort = 8883 },
                NGMqttBrokerConfiguration = new NGMqttBrokerConfiguration { Password = "secret" },
                NGNtpConfiguration = new NGNtpConfiguration { Address1 = "ntp1", Address2 = "ntp2", Address3 = "", Address4 = "", NtpReportTimeOut = 5 }
            };
            // CalculateCRC32 runs here while the CRC field is still 0, and later on the decoded
            // copy with the field set. The two results can only agree if the CRC field is left out
            // of its own computation. It is stored before WriteToFrame so that the frame carries
            // it.
            config.GatewayConfiguration2CRC = config.CalculateCRC32();

            // As the app does it: the route's gateway holds the frame, which is sent framed.
            var gateway = new NGGateway(new NGRoute(Guid.Empty), 1, "Gateway 1") { Config2 = config.WriteToFrame() };
            byte[] frame = gateway.Config2.WriteProtoFrameToBuffer();
            NGGatewayConfiguration2 read = NGGatewayConfiguration2.Deserialize(frame);

            Assert.Equal(config.GatewayConfiguration2CRC, read.GatewayConfiguration2CRC);
            Assert.Equal(read.CalculateCRC32(), read.GatewayConfiguration2CRC);
            // The gateway's Configuration gives back the same CRC, so it is read from the stored
            // Config2 message rather than kept separately.
            Assert.Equal(config.GatewayConfiguration2CRC, gateway.Configuration.GatewayConfiguration2CRC);
            // These checks cover nested configurations and each enum type, so a field dropped or
            // renumbered in the conversion would show up here.
            Assert.Equal(10001, read.VirtualID);
            Assert.Equal(config.UserID, read.UserID);
            Assert.Equal(config.NGMeshConfiguration.EncryptionKey, read.NGMeshConfiguration.EncryptionKey);
            Assert.Equal(AddressingMethod.Static, read.NGNetworkConfiguration.AddressingMethod);
            Assert.Equal(NGEnums.NetworkType.Wifi, read.NGNetworkConfiguration.ConnectionType);
            Assert.Equal(NGEnums.CM_WiFiSecurity.WPA2_Enterprise, read.NGNetworkConfiguration.WIFISECURITYMODE);
            Assert.Equal(NGEnums.eWiFiEAPAuthentication.TTLS, read.NGNetworkConfiguration.WIFIEAPAUTHENTICATIONTYPE);
            Assert.Equal(NGEnums.MobileServiceType.FourG, read.NGNetworkConfiguration.MobileServiceType);
            Assert.Equal("broker.example", read.NGBackendConfiguration.MqttBackendAddress);
            Assert.Equal("secret", read.NGMqttBrokerConfiguration.Password);
            Assert.Equal("ntp2", read.NGNtpConfiguration.Address2);
        }

        [Fact]
        public void GatewayStatusAndConfigurationResult_AreReadFromTheirFrames()
        {
            var status = new NGGatewayStatus
            {
                VirtualID = 10001,
                GatewayHardwareID = "00AB12CD34EF",
                FirmwareVersion = new Version(2, 5),
                Configuration2CRC = 0xCAFEF00D,
                GatewayStatus = 1,
                NGMeshStatus = new NGMeshStatus { RootNodeIPv6Address = "fe80::1" },
                NGNetworkStatus = new NGNetworkStatus
                {
                    ConnectionType = NGEnums.NetworkType.Mobile,
                    MobileLinkConnectionStatus = ConnectionStatus.ConnectedToBackend,
                    MobileServiceType = NGEnums.MobileServiceType.FourG,
                    MobileOperator = "Operator"
                },
                NGBackendStatus = new NGBackendStatus { ConnectionStatus = ConnectionStatus.ConnectedToBackend, StatusMessage = "ok" }
            };

            // Serialize gives framed bytes, so this also passes through the header and CRC check
            // on the way back.
            NGGatewayStatus read = NGGatewayStatus.Deserialize(status.Serialize());

            Assert.Equal("00AB12CD34EF", read.GatewayHardwareID);
            Assert.Equal(new Version(2, 5), read.FirmwareVersion);
            // The top bit of 0xCAFEF00D is set, so this checks that the full unsigned 32-bit range
            // survives the round trip.
            Assert.Equal(0xCAFEF00D, read.Configuration2CRC);
            // GatewayStatus 1 is accepted by GatewayStatusIsOk. With ConnectionType Mobile, a
            // mobile link that is ConnectedToBackend is enough for NetworkStatusGood.
            Assert.True(read.GatewayStatusIsOk());
            Assert.True(read.NetworkStatusGood());
            Assert.Equal(ConnectionStatus.ConnectedToBackend, read.NGNetworkStatus.MobileLinkConnectionStatus);
            Assert.Equal(NGEnums.MobileServiceType.FourG, read.NGNetworkStatus.MobileServiceType);
            Assert.Equal(ConnectionStatus.ConnectedToBackend, read.NGBackendStatus.ConnectionStatus);
            Assert.Equal("fe80::1", read.NGMeshStatus.RootNodeIPv6Address);

            // The result is built from the protobuf class itself and framed with the shared
            // helper. NGGatewayConfigurationResult is only used to read it.
            byte[] resultFrame = new Gatewayconfigurationresult.GatewayConfigurationResult
            {
                GATEWAYCONFIGURATIONCRC32 = 0xCAFEF00D,
                RESULTCODE = NGGatewayConfigurationResult.STATUS_CERTIFICATE_ISSUE,
                RESULTREASON = "certificate expired"
            }.WriteProtoFrameToBuffer();
            NGGatewayConfigurationResult result = NGGatewayConfigurationResult.Deserialize(resultFrame);

            // The reader maps the protobuf fields to new names: GATEWAYCONFIGURATIONCRC32 to CRC,
            // RESULTCODE to Code and RESULTREASON to Reason. Code is a uint, hence the cast of the
            // constant.
            Assert.Equal(0xCAFEF00D, result.CRC);
            Assert.Equal((uint)NGGatewayConfigurationResult.STATUS_CERTIFICATE_ISSUE, result.Code);
            Assert.Equal("certificate expired", result.Reason);
        }

        [Fact]
        public void FirmwareFileMetaDataAndData_AreReadFromTheirFrames()
        {
            // A UID with all eight bytes set checks that the 64-bit id is kept whole. META_DATA is
            // JSON carried as plain text.
            var meta = new NGGatewayFileMetaData { UID = 0x1122334455667788, META_DATA = "{\"version\":\"3.1\"}", NUMBER_OF_FRAGMENTS = 3 };
            NGGatewayFileMetaData readMeta = NGGatewayFileMetaData.Deserialize(meta.Serialize());
            Assert.Equal(meta.UID, readMeta.UID);
            Assert.Equal(meta.META_DATA, readMeta.META_DATA);
            Assert.Equal(3u, readMeta.NUMBER_OF_FRAGMENTS);

            // A fragment carries its metadata's UID. The byte 250 checks that values above 127
            // come back unchanged.
            var data = new NGGatewayFileData { UID = meta.UID, FRAGMENT_ID = 2, DATA = new byte[] { 1, 2, 3, 250 } };
            NGGatewayFileData readData = NGGatewayFileData.Deserialize(data.Serialize());
            Assert.Equal(meta.UID, readData.UID);
            // FRAGMENT_ID and NUMBER_OF_FRAGMENTS read back as unsigned, hence the u suffix.
            Assert.Equal(2u, readData.FRAGMENT_ID);
            Assert.Equal(data.DATA, readData.DATA);
        }
    }
}
