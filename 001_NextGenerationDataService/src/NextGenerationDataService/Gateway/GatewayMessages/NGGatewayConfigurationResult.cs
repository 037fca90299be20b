/*
 * Decodes a raw gateway message into a configuration-result object. The bytes must be non-empty
 * and proto3-encoded, and the stripped payload must match the CRC carried in the message. Only
 * then is the payload parsed as a protobuf GatewayConfigurationResult and its three fields copied
 * over. Any failed check throws a plain Exception rather than returning a partial result.
 */
using System;
using NextGenerationDataService.Utils;
using Gatewayconfigurationresult;
using Google.Protobuf;

namespace NextGenerationDataService.Gateway.GatewayMessages
{
    public class NGGatewayConfigurationResult
    {
        public const int STATUS_OK = 0;
        public const int STATUS_CFG2_REJECTED = 1;
        public const int STATUS_CERTIFICATE_ISSUE = 2;
        public const int STATUS__FW_ISSUE = 3;
        public const int STATUS__HW_ISSUE = 4;

        /// <summary>
        /// This is the gateway configuration CRC reported inside the message, not the transport CRC
        /// that Deserialize checks.
        /// </summary>
        public uint CRC { get; set; }
        public uint Code { get; set; }
        public string Reason { get; set; }

        public static NGGatewayConfigurationResult Deserialize(byte[] iInputBytes)
        {
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified in NGGatewayConfigurationResult.Deserialize");
            }

            SerializingTools.PayloadEncoding encoding = SerializingTools.GetPayloadEncoding(iInputBytes);

            if (encoding != SerializingTools.PayloadEncoding.proto3)
            {
                throw new Exception(String.Format("Unsupported Encoding: {0}", encoding));
            }

            UInt32 payloadCRC = SerializingTools.GetPayloadCRCValue(iInputBytes);
            byte[] payloadBytes = SerializingTools.StripPayload(iInputBytes);

            // The CRC32 is seeded with UInt32.MaxValue and covers only the stripped payload, so it
            // must be computed after StripPayload.
            UInt32 computedCRC = NGCRC32.calculateByteBuffer(UInt32.MaxValue, payloadBytes, payloadBytes.Length);

            if (computedCRC != payloadCRC)
            {
                throw new Exception("Received payload CRC check failed: NGGatewayConfigurationResult");
            }

            GatewayConfigurationResult gwpb = new GatewayConfigurationResult();
            gwpb.MergeFrom(new CodedInputStream(payloadBytes));

            NGGatewayConfigurationResult tempResult = new NGGatewayConfigurationResult()
            {
                CRC = gwpb.GATEWAYCONFIGURATIONCRC32,
                Code = gwpb.RESULTCODE,
                Reason = gwpb.RESULTREASON
                                 

            };

            return tempResult;
        }
    }
}
