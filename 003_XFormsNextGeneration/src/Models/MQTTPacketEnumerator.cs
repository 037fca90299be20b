/*
 * Splits a byte buffer of back-to-back MQTT control packets into typed entries and reports them as
 * a summary string, a list of types, or the raw bytes of one packet. GetMessages drives the parse:
 * it repeatedly asks ExtractPacket for the leading packet and the remainder, and ExtractPacket
 * uses DataLengthPlusSizeOfHeader to decode the variable-length "remaining length" field. Parsing
 * stops at an empty remainder, a zero type nibble, or an exception, and returns whatever packets
 * were gathered before that point.
 */
using System;
using System.Collections.Generic;

namespace XFormsNextGeneration.Models
{
    public class MQTTPacketEnumerator
    {
        /// <summary>
        /// Values match the 4-bit control packet type carried in the high nibble of an MQTT fixed
        /// header; zero is reserved and is used here as the stop marker.
        /// </summary>
        public enum MessageTypes
        {
            NOTDEFINED = 0,
            CONNECT = 1,
            CONNACK = 2,
            PUBLISH = 3,
            PUBACK = 4,
            PUBREC = 5,
            PUBREL = 6,
            PUBCOMP = 7,
            SUBSCRIBE = 8,
            SUBACK = 9,
            UNSUBSCRIBE = 10,
            UNSUBACK = 11,
            PINGREQ = 12,
            PINGRESP = 13,
            DISCONNECT = 14,
        }

        /// <summary>
        /// Lookup from type to display name; a nibble of 15 casts to a value with no entry here, so
        /// GetMessages skips that packet.
        /// </summary>
        private static Dictionary<MessageTypes, string> _messageTypes = new Dictionary<MessageTypes, string>()
        {
            { MQTTPacketEnumerator.MessageTypes.NOTDEFINED, "NOTDEFINED" },
            { MQTTPacketEnumerator.MessageTypes.CONNECT, "CONNECT" },
            { MQTTPacketEnumerator.MessageTypes.CONNACK, "CONNACK" },
            { MQTTPacketEnumerator.MessageTypes.PUBLISH, "PUBLISH" },
            { MQTTPacketEnumerator.MessageTypes.PUBACK, "PUBACK" },
            { MQTTPacketEnumerator.MessageTypes.PUBREC, "PUBREC" },
            { MQTTPacketEnumerator.MessageTypes.PUBREL, "PUBREL" },
            { MQTTPacketEnumerator.MessageTypes.PUBCOMP, "PUBCOMP" },
            { MQTTPacketEnumerator.MessageTypes.SUBSCRIBE, "SUBSCRIBE" },
            { MQTTPacketEnumerator.MessageTypes.SUBACK, "SUBACK" },
            { MQTTPacketEnumerator.MessageTypes.UNSUBSCRIBE, "UNSUBSCRIBE" },
            { MQTTPacketEnumerator.MessageTypes.UNSUBACK, "UNSUBACK" },
            { MQTTPacketEnumerator.MessageTypes.PINGREQ, "PINGREQ" },
            { MQTTPacketEnumerator.MessageTypes.PINGRESP, "PINGRESP" },
            { MQTTPacketEnumerator.MessageTypes.DISCONNECT, "DISCONNECT" }
        };

        private class MessageInfo
        {
            public MessageTypes MessageType { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Decoded remaining-length value (variable header plus payload), not counting the
            /// fixed header.
            /// </summary>
            public int Length { get; set; }
            /// <summary>
            /// Every byte of the packet, fixed header included, as copied by ExtractPacket.
            /// </summary>
            public byte[] Content { get; set; }
        }

        /// <summary>
        /// A truncated buffer makes DataLengthPlusSizeOfHeader or Array.Copy index past the end;
        /// the catch swallows that and returns only the packets parsed before it.
        /// </summary>
        private static List<MessageInfo> GetMessages(byte[] iMessageBytes)
        {
            var retVal = new List<MessageInfo>();

            var data = iMessageBytes;
            try
            {
                while (data != null && data.Length > 0)
                {
                    var type = MessageTypes.NOTDEFINED;
                    int payloadLength;
                    byte[] content;
                    // The returned remainder replaces data, so each pass consumes exactly one
                    // packet; a null return ends the loop.
                    data = ExtractPacket(data, out type, out payloadLength, out content);

                    if (type != MessageTypes.NOTDEFINED && _messageTypes.TryGetValue(type, out var name))
                    {
                        retVal.Add(new MessageInfo { MessageType = type, Name = name, Length = payloadLength, Content = content });
                    }
                }
            }
            catch (Exception)
            {
                // If the messages are not decipherable, just ignore the error
            }

            return retVal;
        }

        public static string EnumerateMessages(byte[] iMessageBytes)
        {
            var retVal = "MQTT Messages: ";

            var messages = GetMessages(iMessageBytes);

            foreach (var message in messages)
            {
                // Each entry ends with " / ", so the result keeps a trailing separator, and an
                // unparsable buffer yields just the prefix.
                retVal += string.Format("{0} {1} bytes payload / ", message.Name, message.Length);
            }

            return retVal;
        }

        public static List<MessageTypes> EnumerateMessageTypes(byte[] iMessageBytes)
        {
            var retVal = new List<MessageTypes>();

            var messages = GetMessages(iMessageBytes);

            foreach (var message in messages)
            {
                retVal.Add(message.MessageType);
            }

            return retVal;
        }

        /// <summary>
        /// Returns the bytes after the first packet, or null when the buffer is empty or its first
        /// type nibble is zero.
        /// </summary>
        private static byte[] ExtractPacket(byte[] iData,  out MessageTypes oType, out int oPayloadSize, out byte[] oContent)
        {
            oType = MessageTypes.NOTDEFINED;
            oPayloadSize = 0;
            oContent = null;

            if (iData != null && iData.Length > 0)
            {
                // Extract message type
                int messageValue = iData[0] >> 4;
                // Any nibble from 1 to 15 passes this cast, including 15, which has no named
                // member.
                oType = (MessageTypes)(messageValue);

                if (oType != MessageTypes.NOTDEFINED)
                {
                    // Extract packet size
                    var headerSize = DataLengthPlusSizeOfHeader(iData, out oPayloadSize);

                    // Extract the packet content
                    Array.Resize(ref oContent, headerSize);
                    // headerSize here is the whole packet length (fixed header plus remaining
                    // length), so oContent holds the complete packet.
                    Array.Copy(iData, oContent, headerSize);

                    // Prepare the remaining data
                    var payload = new byte[iData.Length - headerSize];
                    Array.Copy(iData, headerSize, payload, 0, iData.Length - headerSize);

                    return payload;
                }
            }

            return null;
        }

        /// <summary>
        /// Decodes the MQTT variable-length integer that starts at byte 1: each byte adds its low 7
        /// bits times a growing power of 128, and bit 7 set means another length byte follows.
        /// Example with length bytes 0xC1 0x02: 0xC1 gives 65*1 = 65, then 0x02 gives 2*128 = 256,
        /// so oPayloadSize = 321, headerSize ends at 3, and the method returns 324.
        /// </summary>
        private static int DataLengthPlusSizeOfHeader(byte[] iData, out int oPayloadSize)
        {
            // Header plus Length bytes composition
            int headerSize = 1;
            byte lengthBytes;
            int lengthMultipplier = 1;
            oPayloadSize = 0;
            do
            {
                lengthBytes = iData[headerSize];
                oPayloadSize += ((IsBitSet(lengthBytes, 7)) ? lengthBytes - 128 : lengthBytes) * lengthMultipplier;
                lengthMultipplier *= 128;
                headerSize++;
            }
            while (IsBitSet(lengthBytes, 7));

            return oPayloadSize + headerSize; 
        }

        private static Boolean IsBitSet(byte b, int pos)
        {
            return (b & (1 << pos)) != 0;
        }

        /// <summary>
        /// Reads only the first byte's type nibble and parses nothing else; an empty array gives
        /// NOTDEFINED.
        /// </summary>
        public static MessageTypes MessageType(byte[] iMessage)
        {
            if (iMessage.Length > 0)
            {
                return (MessageTypes) (iMessage[0] >> 4);
            }
            return MQTTPacketEnumerator.MessageTypes.NOTDEFINED;
        }

        /// <summary>
        /// Returns the bytes of the first packet of the requested type, or null when none of the
        /// parsed packets has that type.
        /// </summary>
        public static byte[] ReturnMessage(MQTTPacketEnumerator.MessageTypes iType, byte[] iData)
        {
            var messages = GetMessages(iData);

            if (!messages.Exists(m => m.MessageType == iType))
                return null;

            return messages.Find(m => m.MessageType == iType).Content;
        }
    }
}
