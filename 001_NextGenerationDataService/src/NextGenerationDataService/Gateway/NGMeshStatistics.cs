/*
 * Holds RUDP packet counts and round-trip times for the mesh, together with a timestamp. It maps
 * them field by field to and from the Meshstatistics.MeshStatistics protobuf frame.
 * NGFromSensorMessage uses WriteToFrame and ReadFromFrame for the MeshStatistics part of its
 * wrapper.
 */
using System;

namespace NextGenerationDataService.Gateway
{
    public class NGMeshStatistics
    {
        /// <summary>
        /// Defaults to the UTC time at construction; ReadFromFrame replaces it with the frame's
        /// ticks.
        /// </summary>
        public DateTime Timestamp { get; set; } = DateTime.UtcNow;
        public uint RUDP_PACKETS_SENT { get; set; }
        public uint RUDP_PACKETS_LOST { get; set; }
        public uint RUDP_ROUNDTRIP_TIME_MIN { get; set; }
        public uint RUDP_ROUNDTRIP_TIME_MAX { get; set; }
        public uint RUDP_ROUNDTRIP_TIME_AVERAGE { get; set; }

        /// <summary>
        /// Timestamp is sent as Ticks; the counters and times pass through unchanged.
        /// </summary>
        public Meshstatistics.MeshStatistics WriteToFrame()
        {
            return new Meshstatistics.MeshStatistics()
            {
                U64TIMESTAMP = Timestamp.Ticks,
                RUDPPACKETSSENT = RUDP_PACKETS_SENT,
                RUDPPACKETSLOST = RUDP_PACKETS_LOST,
                RUDPROUNDTRIPTIMEMIN = RUDP_ROUNDTRIP_TIME_MIN,
                RUDPROUNDTRIPTIMEMAX = RUDP_ROUNDTRIP_TIME_MAX,
                RUDPROUNDTRIPTIMEAVERAGE = RUDP_ROUNDTRIP_TIME_AVERAGE
            };
        }

        /// <summary>
        /// Builds a fresh instance. The restored Timestamp has Kind Unspecified, even when the
        /// original was UTC.
        /// </summary>
        public static NGMeshStatistics ReadFromFrame(Meshstatistics.MeshStatistics frame)
        {
            var stats = new NGMeshStatistics();

            stats.Timestamp = new DateTime(frame.U64TIMESTAMP);
            stats.RUDP_PACKETS_SENT = frame.RUDPPACKETSSENT;
            stats.RUDP_PACKETS_LOST = frame.RUDPPACKETSLOST;
            stats.RUDP_ROUNDTRIP_TIME_MIN = frame.RUDPROUNDTRIPTIMEMIN;
            stats.RUDP_ROUNDTRIP_TIME_MAX = frame.RUDPROUNDTRIPTIMEMAX;
            stats.RUDP_ROUNDTRIP_TIME_AVERAGE = frame.RUDPROUNDTRIPTIMEAVERAGE;

            return stats;
        }
    }
}
