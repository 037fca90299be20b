/*
 * Base for commissioning messages sent toward a sensor. It fixes the sensor type at construction
 * and leaves CRC calculation and protobuf mapping to subclasses. Serialize gets a
 * Phase1.Configuration2 frame from WriteToFrame, passes it to the inherited Wrap, and frames the
 * result with SerializingTools.
 */
using Google.Protobuf;
using NextGenerationDataService.Utils;
using System;
using Convert = System.Convert;

namespace NextGenerationDataService.Gateway
{
    public abstract class NGSensorCommissioning
        : NGToSensorMessage
    {
        public const uint CRC_SEED = 0xffffffff;

        public enum IMx1SensorTypes
        {
            V1,
            NB_IoT_V1,
            /// <summary>
            /// ILV and NBV are aliases of V1 and NB_IoT_V1, so each underlying value has two names.
            /// </summary>
            ILV = V1,
            NBV = NB_IoT_V1,
        };

        public readonly IMx1SensorTypes SensorType;
        public string LocationString { get; set; } = "";
        public Guid UserID { get; set; } = Guid.Empty;
        public uint ConfigurationCRC { get; set; }
        /// <summary>
        /// Defaults to local time at construction.
        /// </summary>
        public DateTime Timestamp { get; set; } = DateTime.Now;

        public NGSensorCommissioning(IMx1SensorTypes iSensorType)
        {
            SensorType = iSensorType;
        }

        public abstract uint CalculateCRC32();

        /// <summary>
        /// Serialize does not call this method, so ConfigurationCRC changes only when UpdateCRC
        /// runs or the property is set directly.
        /// </summary>
        public void UpdateCRC()
        {
            ConfigurationCRC = CalculateCRC32();
        }

        public byte[] Serialize()
        {
            Phase1.Configuration2 frame = WriteToFrame();
            return SerializingTools.WriteProtoFrameToBuffer(Wrap(frame));
        }


        public abstract Phase1.Configuration2 WriteToFrame();
        public abstract NGSensorCommissioning ReadFromFrame(Phase1.Configuration2 frame);
    }
}
