/*
 * Checks two round trips: sensor commissioning frames of the V1 and NB kinds, written into a
 * sensor location's Config2 and decoded again from its CommissioningData, and a whole route,
 * written to its protobuf buffer by ProtobufConverter and read back. Each frame has its CRC set
 * before it is written. The decoded copy must carry a CRC equal to the one it recomputes over its
 * own fields. The route test then queries only the read copy through the route's lookup and
 * counting methods, so those methods are checked against converted data rather than the objects
 * built here.
 */
using System;
using NextGenerationDataService;
using NextGenerationDataService.Gateway;
using Xunit;

namespace Tests.NextGenerationDataService001
{
    /// <summary>The sensor commissioning frames and the route exchanged with the backend.</summary>
    public class SensorAndRouteJobsTests
    {
        /// <summary>
        /// A fixed UTC instant, so a timestamp read back can be compared for exact equality; the
        /// route test stores it as local time and converts it back before comparing.
        /// </summary>
        private static readonly DateTime When = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void SensorCommissioningFrames_V1AndNB_AreReadBackFromALocation()
        {
            var v1 = new NGSensorCommissioningV1
            {
                VirtualID = 42,
                MeshPANID = 12345,
                MeshEncryptionKey = Guid.NewGuid().ToString(),
                NodeType = NodeType.LeafNode,
                LocationString = "Motor DE",
                UserID = Guid.NewGuid(),
                Timestamp = When
            };
            // UpdateCRC has to run after every field is set and before WriteToFrame, because the
            // read copy's ConfigurationCRC is checked against a CRC recomputed over the decoded
            // fields.
            v1.UpdateCRC();
            // The app keeps the frame on the sensor location and decodes it from there.
            var v1Location = new NGSensorLocation(null, 1, "Motor DE") { SensorVariant = IMx1SensorTypes.V1, Config2 = v1.WriteToFrame() };
            // Deserialize returns the base type, so the cast to the V1 frame throws
            // InvalidCastException if the bytes come back as another kind of frame.
            var v1Read = (NGSensorCommissioningV1)NGSensorCommissioningV1.Deserialize(v1Location.CommissioningData.Serialize());

            Assert.Equal(42, v1Read.VirtualID);
            Assert.Equal(v1.MeshEncryptionKey, v1Read.MeshEncryptionKey);
            Assert.Equal(NodeType.LeafNode, v1Read.NodeType);
            Assert.Equal("Motor DE", v1Read.LocationString);
            Assert.Equal(When, v1Read.Timestamp);
            Assert.Equal(v1Read.CalculateCRC32(), v1Read.ConfigurationCRC);

            var nb = new NGSensorCommissioningNBV1
            {
                MessageVersion = 2,
                DeviceUUID = "0d3c9a40-uuid",
                EndPoint = "iot.example",
                TelemetryTopic = "t/telemetry",
                PrivateKey = "key",
                LocationString = "Fan NDE",
                Timestamp = When
            };
            // Same order as for the V1 frame: the CRC is set on the finished fields, then the
            // frame is written into the location.
            nb.UpdateCRC();
            var nbLocation = new NGSensorLocation(null, 2, "Fan NDE") { SensorVariant = IMx1SensorTypes.NB_IoT_V1, Config2 = nb.WriteToFrame() };
            var nbRead = (NGSensorCommissioningNBV1)NGSensorCommissioningNBV1.Deserialize(nbLocation.CommissioningData.Serialize());

            Assert.Equal("0d3c9a40-uuid", nbRead.DeviceUUID);
            Assert.Equal("iot.example", nbRead.EndPoint);
            Assert.Equal("t/telemetry", nbRead.TelemetryTopic);
            Assert.Equal(nbRead.CalculateCRC32(), nbRead.ConfigurationCRC);
        }

        [Fact]
        public void Route_IsConvertedToAndFromItsProtobuf()
        {
            var user = Guid.NewGuid();
            // The same user id goes into the new route and is passed again when the buffer is
            // read; the broker URL and port are given only at read time, and the read route is
            // expected to carry that URL.
            var route = new NGRoute(user);
            var gateway = new NGGateway(route, 7, "Gateway 7")
            {
                GatewayUID = "1355J22250L",
                Result = CommissioningResult.Commissioned,
                CommissioningDateTime = When.ToLocalTime(),
                ModifiedBy = user,
                Config2 = new NGGatewayConfiguration2
                {
                    VirtualID = 77,
                    NGMeshConfiguration = new NGMeshConfiguration { EncryptionKey = Guid.NewGuid().ToString(), PANID = 4321 },
                    NGNtpConfiguration = new NGNtpConfiguration { Address1 = "ntp", Address2 = "", Address3 = "", Address4 = "" }
                }.WriteToFrame()
            };
            // The tree is built both ways: each child is constructed with its parent and is also
            // added to its parent's list (gateways, functional locations, assets, sensor
            // locations).
            route.Gateways.Add(gateway);
            var fl = new NGFunctionalLocation(route, 100, "Pump P2001");
            var asset = new NGAsset(fl, 200, "AC Motor");
            var sensorConfig = new NGSensorCommissioningV1 { MeshEncryptionKey = Guid.NewGuid().ToString(), Timestamp = When };
            asset.SensorLocations.Add(new NGSensorLocation(asset, 300, "Motor DE")
            {
                GatewayID = 7, SensorUID = "AA:BB:CC:DD:EE:FF", Result = CommissioningResult.Commissioned,
                CommissioningDateTime = When.ToLocalTime(), TypeOfSensor = NodeType.MeshNode, Config2 = sensorConfig.WriteToFrame()
            });
            // A second location on gateway 7 with no sensor UID, result or frame: it counts as a
            // sensor but not as a commissioned one.
            asset.SensorLocations.Add(new NGSensorLocation(asset, 301, "Motor NDE") { GatewayID = 7, CommissioningDateTime = When.ToLocalTime() });
            fl.Assets.Add(asset);
            route.FunctionalLocations.Add(fl);
            // The relay hangs off the route's RelayNodes rather than an asset, and reuses the
            // sensor frame already written above.
            route.RelayNodes.Add(new NGSensorLocation(route, 400, "Relay 1")
            {
                GatewayID = 7, SensorUID = "112233445566", Result = CommissioningResult.Commissioned,
                CommissioningDateTime = When.ToLocalTime(), TypeOfSensor = NodeType.RelayNode, Config2 = sensorConfig.WriteToFrame()
            });

            NGRoute read = ProtobufConverter.ReadRouteFromBuffer(ProtobufConverter.WriteRouteToBuffer(route), "broker.example", 8883, user);

            Assert.Equal("broker.example", read.BrokerURL);
            // The asset's two locations give 2; the relay on the route is not part of this count,
            // and only location 300 is commissioned.
            Assert.Equal(2, read.NumberOfSensors());
            Assert.Equal(1, read.NumberOfCommissionedSensors());
            // The lookup key "aabbccddeeff" finds the location whose UID was set as
            // "AA:BB:CC:DD:EE:FF", so the match ignores case and colons for this form; its Parent
            // must be the very asset object found by id 200.
            Assert.Same(read.FindAssetById(200), read.FindLocationBySensor("aabbccddeeff").Parent);
            // The date was stored as local time, so converting it back to UTC must give When
            // exactly.
            Assert.Equal(When, read.FindLocationById(300).CommissioningDateTime.ToUniversalTime());
            // The gateway is found by the VirtualID 77 held in its Config2 frame, not by its id 7.
            NGGateway readGateway = read.FindGatewayByVirtualId(77);
            Assert.Equal("1355J22250L", readGateway.GatewayUID);
            Assert.Equal(CommissioningResult.Commissioned, readGateway.Result);
            Assert.Equal(4321u, readGateway.Configuration.NGMeshConfiguration.PANID);
            Assert.Equal("Relay 1", Assert.Single(readGateway.RelayNodes()).Name);
            // Three locations carry GatewayID 7 (300, 301 and the relay), yet the expected count
            // is 2.
            Assert.Equal(2, readGateway.NumberOfSensorsAndRelaysAllocated());
            Assert.False(read.RouteHasProblems());
        }
    }
}
