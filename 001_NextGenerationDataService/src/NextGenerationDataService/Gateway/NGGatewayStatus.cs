/*
 * Holds a gateway status report, converts it to and from the Gatewaystatus.GatewayStatus protobuf
 * frame, and answers two health checks. Serialize maps the properties through WriteToFrame.
 * GatewayProtoConvertHelper handles the mesh, network and backend sub-statuses, then
 * SerializingTools frames the result. Deserialize validates the encoding and CRC and rebuilds an
 * instance. Several fields change shape on the way (hex text to an integer, a double to a whole
 * number, Version to major and minor), so a round trip need not return identical values.
 */
using Google.Protobuf;
using NextGenerationDataService.Utils;
using System;

namespace NextGenerationDataService.Gateway
{
    public class NGGatewayStatus
    {
        /// <summary>
        /// GatewayStatusIsOk accepts exactly these two status codes, 0 and 1.
        /// </summary>
        private const int GW_STATUS_OK = 0;
        private const int NTP_TIME_NOT_SYNCHRONISED = 1;

        /// <summary>
        /// Sent as a uint, so a negative value wraps. For example, -1 is sent as 4294967295, and
        /// the int cast in Deserialize turns it back into -1.
        /// </summary>
        public int VirtualID { get; set; }
        public string GatewayHardwareID { get; set; } = "";
        public double HardwareVersion { get; set; }
        /// <summary>
        /// Only Major and Minor are sent, so Build and Revision are lost in a round trip. The
        /// default new Version() gives 0.0.
        /// </summary>
        public Version FirmwareVersion { get; set; } = new Version();
        public DateTime Timestamp { get; set; } = DateTime.UtcNow;
        public uint ConfigurationCRC { get; set; }
        public uint Configuration2CRC { get; set; }
        public NGMeshStatus NGMeshStatus { get; set; } = new NGMeshStatus();
        public NGNetworkStatus NGNetworkStatus { get; set; } = new NGNetworkStatus();
        public NGBackendStatus NGBackendStatus { get; set; } = new NGBackendStatus();
        public uint GatewayStatus { get; set; }
        public int InternalTemperature { get; set; }
        public string FirmwareVersionString { get; set; } = "";

        /// <summary>
        /// Returns true when the active link's status string is null or empty. So an empty status,
        /// or a connection type that FindNetworkStatus does not handle, counts as good.
        /// </summary>
        public bool NetworkStatusGood()
        {
            var networkStatus = FindNetworkStatus();
            return string.IsNullOrEmpty(networkStatus);
        }

        /// <summary>
        /// Picks EthernetStatus, WiFiStatus or MobileStatus according to ConnectionType; any other
        /// type yields an empty string.
        /// </summary>
        public string FindNetworkStatus()
        {
            switch (NGNetworkStatus.ConnectionType)
            {
                case NGEnums.NetworkType.Wired:
                    return NGNetworkStatus.EthernetStatus;

                case NGEnums.NetworkType.Wifi:
                    return NGNetworkStatus.WiFiStatus;

                case NGEnums.NetworkType.Mobile:
                    return NGNetworkStatus.MobileStatus;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Any code other than 0 or 1, for example 2, returns false.
        /// </summary>
        public bool GatewayStatusIsOk()
        {
            return (GatewayStatus == GW_STATUS_OK) || (GatewayStatus == NTP_TIME_NOT_SYNCHRONISED);
        }

        public byte[] Serialize()
        {
            return SerializingTools.WriteProtoFrameToBuffer(WriteToFrame());
        }

        public Gatewaystatus.GatewayStatus WriteToFrame()
        {
            // GatewayHardwareID is parsed as hex, so "1A2B" becomes 0x1A2B, and text that is not
            // valid hex makes Convert throw. HardwareVersion is truncated, so 2.7 is sent as 2.
            return new Gatewaystatus.GatewayStatus()
            {
                GWVIRTUALID = (uint)VirtualID,
                GWHWUID = Convert.ToUInt64(GatewayHardwareID, 16),
                GWHARDWAREVERSION = (uint)Math.Truncate(HardwareVersion),
                GWFIRMWAREVERSIONMAJOR = (uint)FirmwareVersion.Major,
                GWFIRMWAREVERSIONMINOR = (uint)FirmwareVersion.Minor,
                GWCURRENTTIMESTAMP = Timestamp.Ticks,
                GWCONFIGURATIONCRC32 = ConfigurationCRC,
                GWCONFIGURATION2CRC32 = Configuration2CRC,
                GWINTERNALTEMPERATURE = InternalTemperature,
                GWSTATUS = GatewayStatus,
                MeshStatus = GatewayProtoConvertHelper.ConvertMeshStatusToProto(NGMeshStatus),
                NetworkStatus = GatewayProtoConvertHelper.ConvertNetworkStatusToProto(NGNetworkStatus),
                BackendStatus = GatewayProtoConvertHelper.ConvertBackendStatusToProto(NGBackendStatus),
                GWFIRMWAREVERSIONSTRING = FirmwareVersionString,

            };
        }

        public static NGGatewayStatus Deserialize(byte[] iInputBytes)
        {
            // Null or zero-length input throws before any header is read.
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified in NGGatewayStatus.Deserialize");
            }

            var encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
                throw new Exception($"Unsupported Encoding: {encoding}");

            uint crc = SerializingTools.GetPayloadCRCValue(iInputBytes);
            var msgBytes = SerializingTools.StripPayload(iInputBytes);
            // The stored CRC must equal a CRC32 over the stripped bytes, seeded with 0xFFFFFFFF,
            // or the method throws before parsing.
            if (NGCRC32.calculateByteBuffer(0xFFFFFFFF, msgBytes, msgBytes.Length) != crc)
                throw new Exception($"Received payload CRC check failed: NGGatewayConfiguration");

            Gatewaystatus.GatewayStatus gatewayStatusFrame = new Gatewaystatus.GatewayStatus();
            gatewayStatusFrame.MergeFrom(new CodedInputStream(msgBytes));
            // Missing sub-frames are replaced by empty ones, so the converters never receive null.
            // The hardware ID returns as 12 uppercase hex digits, so "1A2B" comes back as
            // "000000001A2B".
            return new NGGatewayStatus()
            {
                VirtualID = (int)gatewayStatusFrame.GWVIRTUALID,
                GatewayHardwareID = gatewayStatusFrame.GWHWUID.ToString("X12"),
                HardwareVersion = gatewayStatusFrame.GWHARDWAREVERSION,
                FirmwareVersion = new Version((int)gatewayStatusFrame.GWFIRMWAREVERSIONMAJOR, (int)gatewayStatusFrame.GWFIRMWAREVERSIONMINOR),
                Timestamp = new DateTime(gatewayStatusFrame.GWCURRENTTIMESTAMP),
                ConfigurationCRC = gatewayStatusFrame.GWCONFIGURATIONCRC32,
                Configuration2CRC = gatewayStatusFrame.GWCONFIGURATION2CRC32,
                InternalTemperature = gatewayStatusFrame.GWINTERNALTEMPERATURE,
                GatewayStatus = gatewayStatusFrame.GWSTATUS,
                NGMeshStatus = GatewayProtoConvertHelper.ConvertMeshStatusFromProto(gatewayStatusFrame.MeshStatus ?? new Meshstatus.MeshStatus()),
                NGNetworkStatus = GatewayProtoConvertHelper.ConvertNetworkStatusFromProto(gatewayStatusFrame.NetworkStatus ?? new Networkstatus.NetworkStatus()),
                NGBackendStatus = GatewayProtoConvertHelper.ConvertBackendStatusFromProto(gatewayStatusFrame.BackendStatus ?? new Backendstatus.BackendStatus()),
                FirmwareVersionString = gatewayStatusFrame.GWFIRMWAREVERSIONSTRING
            };
        }
    }
}
