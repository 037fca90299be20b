/*
 * Base for messages that come from a sensor. It adds a timestamp, mesh statistics and the sender's
 * IP address. It moves these in and out of a Wrapperfromsensor.WrapperFromSensor envelope that
 * surrounds a subclass's protobuf frame.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using NextGenerationDataService.Utils;

namespace NextGenerationDataService.Gateway
{
    public abstract class NGFromSensorMessage : NGSensorMessage
    {
        public DateTime Timestamp { get; set; }
        public NGMeshStatistics MeshStatistics { get; set; } = new NGMeshStatistics();
        public string IPAddress { get; set; } = "";

        /// <summary>
        /// Any.Pack records the frame's type URL, so a receiver can unpack it by type. Timestamp is
        /// sent as its Ticks count.
        /// </summary>
        public Wrapperfromsensor.WrapperFromSensor Wrap(IMessage frame)
        {
            Wrapperfromsensor.WrapperFromSensor wrapper = new Wrapperfromsensor.WrapperFromSensor()
            {
                U64TIMESTAMP = Timestamp.Ticks,
                MeshStatistics = MeshStatistics.WriteToFrame(),
                DataFromSensor = Any.Pack(frame),
                Ip = IPAddress
            };
            return wrapper;
        }

        /// <summary>
        /// Restores only the envelope fields. DataFromSensor is not unpacked here, so the caller
        /// must unpack the payload itself.
        /// </summary>
        public void Unwrap(Wrapperfromsensor.WrapperFromSensor frame)
        {
            Timestamp = new DateTime(frame.U64TIMESTAMP);
            MeshStatistics = NGMeshStatistics.ReadFromFrame(frame.MeshStatistics);
            IPAddress = frame.Ip;
        }
    }
}
