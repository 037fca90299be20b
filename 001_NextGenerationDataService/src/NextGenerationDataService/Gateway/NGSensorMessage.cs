/*
 * Holds the message version and the fixed resolutions that turn raw integer counts into readings.
 * A reading equals the raw count times the resolution, e.g. 500 × 0.002 = 1.0.
 */
using Google.Protobuf;

using Wrapperfromsensor;
using SensorProto;

using Wrappertosensor;
using Google.Protobuf.WellKnownTypes;


using NextGenerationDataService.Protobuffer;
using NextGenerationDataService.Utils;

namespace NextGenerationDataService.Gateway
{
    /// <summary>
    /// Base for the protobuf messages exchanged between a sensor and the Gateway
    /// </summary>
    public abstract class NGSensorMessage
    {
        /// <summary>
        /// Defaults to 1, and the deserializers set 0 when the frame version is unknown.
        /// </summary>
        public int MessageVersion { get; set; } = 1;

        public const double VIBACCPPVALUERESOLUTION = 0.002;
        public const double VELRMSVALUERESOLUTION = 0.0125;
        public const double ENV1PPVALUERESOLUTION = 0.001;
        public const double ENV2PPVALUERESOLUTION = 0.001;
        public const double ENV3PPVALUERESOLUTION = 0.001;
        public const double ENV4PPVALUERESOLUTION = 0.001;

    }
}
