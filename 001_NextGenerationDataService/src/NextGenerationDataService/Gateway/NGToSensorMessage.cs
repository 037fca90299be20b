/*
 * Base for messages sent to a sensor. Wrap packs any protobuf frame into the Any field of a
 * WrapperToSensor envelope, which carries the type name a receiver needs to unpack it.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using NextGenerationDataService.Utils;
using SensorProto;
using Wrapperfromsensor;
using Wrappertosensor;
using static NextGenerationDataService.NGEnums;
using NextGenerationDataService.Protobuffer;

namespace NextGenerationDataService.Gateway
{
    public abstract class NGToSensorMessage : NGSensorMessage
    {      
        public WrapperToSensor Wrap(IMessage frame)
        {
            var envlop = new WrapperToSensor
            {
                DataToSensor = Any.Pack(frame),
            };
            return envlop;
        }
    }
}
