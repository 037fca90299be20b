/*
 * Converts one gateway event record to and from the Gatewayeventlog.GatewayEventlog protobuf
 * frame. Serialize builds the frame with WriteToFrame and hands it to
 * SerializingTools.WriteProtoFrameToBuffer. Deserialize does the reverse: it checks the encoding
 * and CRC before parsing, then maps the fields back through ReadFromFrame. Timestamps travel as
 * DateTime ticks in both directions.
 */
using Google.Protobuf;
using NextGenerationDataService.Utils;
using System;

namespace NextGenerationDataService.Gateway
{
    public class NGGatewayEventLog
    {
        public DateTime EventTimestamp { get; set; }
        public uint EventType { get; set; }
        public uint EventSubtype { get; set; }
        public int EventCount { get; set; }
        public double EventValue1 { get; set; }
        public double EventValue2 { get; set; }
        public ulong EventSource { get; set; }

        public byte[] Serialize()
        {
            return SerializingTools.WriteProtoFrameToBuffer(WriteToFrame());
        }

        /// <summary>
        /// Copies each property into its matching frame field. EventTimestamp is sent as a Ticks
        /// count, so the DateTime's Kind is not carried.
        /// </summary>
        private Gatewayeventlog.GatewayEventlog WriteToFrame()
        {
            Gatewayeventlog.GatewayEventlog gatewayEventlog = new Gatewayeventlog.GatewayEventlog()
            {
                EVENTTIMESTAMP  = EventTimestamp.Ticks,
                EVENTTYPE = EventType,
                EVENTSUBTYPE = EventSubtype,
                EVENTCOUNT = EventCount,
                EVENTVALUE1 = EventValue1,
                EVENTVALUE2 = EventValue2,
                EVENTSOURCE = EventSource
            };
            return gatewayEventlog;
        }

        public static NGGatewayEventLog Deserialize(byte[] iInputBytes)
        {
            // Null and zero-length buffers are refused before any header is read.
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified in NGGatewayEventLog.ReadFromBuffer");
            }

            // Only proto3-encoded payloads are parsed; any other encoding throws, with the
            // encoding's name in the message.
            var encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
                throw new Exception($"Unsupported Encoding: {encoding}");

            uint crc = SerializingTools.GetPayloadCRCValue(iInputBytes);
            var msgBytes = SerializingTools.StripPayload(iInputBytes);
            // The CRC stored in the buffer must equal a CRC32 over the stripped message bytes,
            // seeded with 0xFFFFFFFF. A mismatch throws before parsing, so a corrupted payload
            // never reaches MergeFrom.
            if (NGCRC32.calculateByteBuffer(0xFFFFFFFF, msgBytes, msgBytes.Length) != crc)
                throw new Exception($"Recived payload CRC check failed: NGGatewayConfiguration");

            Gatewayeventlog.GatewayEventlog gatewayEventLog = new Gatewayeventlog.GatewayEventlog();
            gatewayEventLog.MergeFrom(msgBytes);
            return ReadFromFrame(gatewayEventLog);
        }

        /// <summary>
        /// Builds a new instance from a frame that is already parsed. The ticks constructor gives a
        /// DateTime with Kind Unspecified, whatever Kind the sender had.
        /// </summary>
        public static NGGatewayEventLog ReadFromFrame(Gatewayeventlog.GatewayEventlog iGatewayEventLog)
        {
            var ngGatewayEventLog = new NGGatewayEventLog()
            {
                EventTimestamp = new DateTime(iGatewayEventLog.EVENTTIMESTAMP),
                EventType = iGatewayEventLog.EVENTTYPE,
                EventSubtype = iGatewayEventLog.EVENTSUBTYPE,
                EventCount = iGatewayEventLog.EVENTCOUNT,
                EventValue1 = iGatewayEventLog.EVENTVALUE1,
                EventValue2 = iGatewayEventLog.EVENTVALUE2,
                EventSource = iGatewayEventLog.EVENTSOURCE
            };
            return ngGatewayEventLog;
        }
    }
}
