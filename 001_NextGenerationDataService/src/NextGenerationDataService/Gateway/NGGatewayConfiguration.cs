/*
 * Maps a gateway's measurement and NTP settings between editable objects and the
 * Gatewayconfiguration protobuf message, framed for transport by SerializingTools. To write,
 * NGGatewayConfiguration.WriteToFrame builds the NTP sub-message from the four address and two
 * report properties. It builds the measurement sub-message by asking each functional-location and
 * sensor entry for its own frame, and Serialize wraps the result in the header-and-CRC frame.
 * Deserialize reverses this: it checks the frame header and CRC, parses the message, and rebuilds
 * the lists through the static Read helpers. The GatewayConfigurationCRC property passes through
 * unchanged in both directions and is separate from the frame CRC.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NextGenerationDataService.Utils;

namespace NextGenerationDataService.Gateway
{
    /// <summary>
    /// The setters do no validation, so either list can be set to null;
    /// WriteMeasurementConfigToFrame then skips it and still emits the measurement sub-message.
    /// </summary>
    public class NGGatewayConfiguration
    {
        /// <summary>
        /// The four NTP address slots default to empty strings, so a new object can be written
        /// before any address is set; they map to ADDRESS1 to ADDRESS4 in the same order both ways.
        /// </summary>
        public string NTPAddress1 { get; set; } = "";
        public string NTPAddress2 { get; set; } = "";
        public string NTPAddress3 { get; set; } = "";
        public string NTPAddress4 { get; set; } = "";
        /// <summary>
        /// Copied as-is into GATEWAYCONFIGURATIONCRC32 on write and read back from it. Serialize
        /// never fills it from CalculateCRC32, and it is not the four-byte frame CRC that
        /// SerializingTools puts in front of the payload.
        /// </summary>
        public uint GatewayConfigurationCRC { get; set; }
        public uint NTPReportAdj { get; set; }
        public uint NTPReportTimeout { get; set; }

        /// <summary>
        /// Entry order is kept in both directions: entries are written in list order into the
        /// repeated field and rebuilt in field order by ReadFLConfigurationsFromFrame.
        /// </summary>
        public List<NGFunctionalLocationConfiguration> NGFunctionalLocationConfigurations { get; set; } = new List<NGFunctionalLocationConfiguration>();
        public List<NGSensorMeasurementConfiguration> NGSensorMeasurementConfigurations { get; set; } = new List<NGSensorMeasurementConfiguration>();

        public byte[] Serialize()
        {
            // The output is one encoding byte, then four CRC bytes, then the protobuf bytes, which
            // is the layout Deserialize expects.
            return SerializingTools.WriteProtoFrameToBuffer(WriteToFrame());
        }

        /// <summary>
        /// Builds a new message from the current properties on every call, so changes made after
        /// one call show up in the next; CalculateCRC32 depends on this.
        /// </summary>
        public Gatewayconfiguration.GatewayConfiguration WriteToFrame()
        {
            Gatewayconfiguration.GatewayConfiguration configuration = new Gatewayconfiguration.GatewayConfiguration()
            {
                GATEWAYCONFIGURATIONCRC32 = this.GatewayConfigurationCRC,
                MeasurementConfiguration = WriteMeasurementConfigToFrame(),
                NtpConfiguration = WriteNTPConfigurationToFrame()

            };

            return configuration;
        }

        private Measurementconfiguration.MeasurementConfiguration WriteMeasurementConfigToFrame()
        {
            Measurementconfiguration.MeasurementConfiguration measurementConfiguration = new Measurementconfiguration.MeasurementConfiguration();

            // A null list is treated like an empty one, so the sub-message is still created and
            // present in the output even with no entries.
            if (this.NGFunctionalLocationConfigurations != null)
            {
                foreach (NGFunctionalLocationConfiguration functionalLocationConfiguration_it in this.NGFunctionalLocationConfigurations)
                {
                    // Each entry converts itself through
                    // NGFunctionalLocationConfiguration.WriteToFrame, and sensor entries below do
                    // the same through their own WriteToFrame.
                    measurementConfiguration.FunctionalLocationConfiguration.Add(functionalLocationConfiguration_it.WriteToFrame());
                }
            }
            if (this.NGSensorMeasurementConfigurations != null)
            {
                foreach (NGSensorMeasurementConfiguration sensorMeasurementConfiguration_it in this.NGSensorMeasurementConfigurations)
                {
                    measurementConfiguration.SensorMeasurementConfiguration.Add(sensorMeasurementConfiguration_it.WriteToFrame());
                }
            }
            return measurementConfiguration;
        }

        private Ntpconfiguration.NtpConfiguration WriteNTPConfigurationToFrame()
        {
            Ntpconfiguration.NtpConfiguration ntpConfiguration = new Ntpconfiguration.NtpConfiguration()
            {
                ADDRESS1 = this.NTPAddress1,
                ADDRESS2 = this.NTPAddress2,
                ADDRESS3 = this.NTPAddress3,
                ADDRESS4 = this.NTPAddress4,
                NTPREPORTADJ = this.NTPReportAdj,
                NTPREPORTTIMEOUT = this.NTPReportTimeout
            };

            return ntpConfiguration;
        }


        /// <summary>
        /// Reverses Serialize. Before any protobuf parsing, it throws a plain Exception on empty
        /// input, on a header byte other than proto3, or on a CRC mismatch.
        /// </summary>
        public static NGGatewayConfiguration Deserialize(byte[] iInputBytes)
        {
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified for NGGatewayConfiguration");
            }

            // GetPayloadEncoding reads byte 0, which is why the empty-array check has to come
            // first.
            SerializingTools.PayloadEncoding encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
            {
                throw new Exception($"Unsupported Encoding: {encoding}");
            }

            // Bytes 1 to 4 hold the CRC, most-significant byte first. Input shorter than five
            // bytes makes this call or StripPayload throw.
            UInt32 receivedCRC = SerializingTools.GetPayloadCRCValue(iInputBytes);

            byte[] strippedOfHeaders = SerializingTools.StripPayload(iInputBytes);

            // The check recomputes the CRC with the same uint.MaxValue seed over the same bytes
            // that PrependPayloadCRC covered, so an unaltered frame from Serialize passes.
            if (NGCRC32.calculateByteBuffer(uint.MaxValue, strippedOfHeaders, strippedOfHeaders.Length) != receivedCRC)
            {
                throw new Exception("Recived payload CRC check failed: NGGatewayConfiguration");
            }

            Gatewayconfiguration.GatewayConfiguration newConfig = new Gatewayconfiguration.GatewayConfiguration();
            // MergeFrom throws if the stripped bytes are not a valid encoding of the message.
            // Fields missing from the bytes keep their protobuf defaults of zero or empty string.
            newConfig.MergeFrom(new Google.Protobuf.CodedInputStream(strippedOfHeaders));

            // Missing sub-messages parse as null. Replacing them with empty instances lets the
            // initializer below read zeros, empty strings and empty lists instead of throwing
            // NullReferenceException.
            if (newConfig.MeasurementConfiguration == null)
            {
                newConfig.MeasurementConfiguration = new Measurementconfiguration.MeasurementConfiguration();
            }
            if (newConfig.NtpConfiguration == null)
            {
                newConfig.NtpConfiguration = new Ntpconfiguration.NtpConfiguration();
            }

            NGGatewayConfiguration deserializedConfig = new NGGatewayConfiguration()
            {
                GatewayConfigurationCRC = newConfig.GATEWAYCONFIGURATIONCRC32,
                NTPAddress1 = newConfig.NtpConfiguration.ADDRESS1,
                NTPAddress2 = newConfig.NtpConfiguration.ADDRESS2,
                NTPAddress3 = newConfig.NtpConfiguration.ADDRESS3,
                NTPAddress4 = newConfig.NtpConfiguration.ADDRESS4,
                NTPReportAdj = newConfig.NtpConfiguration.NTPREPORTADJ,
                NTPReportTimeout = newConfig.NtpConfiguration.NTPREPORTTIMEOUT,
                NGFunctionalLocationConfigurations = ReadFLConfigurationsFromFrame(newConfig.MeasurementConfiguration.FunctionalLocationConfiguration),
                NGSensorMeasurementConfigurations = ReadSensorConfigurationsFromFrame(newConfig.MeasurementConfiguration.SensorMeasurementConfiguration)
            };

            return deserializedConfig;
        }

        /// <summary>
        /// Turns each parsed sensor entry into an NGSensorMeasurementConfiguration, keeping field
        /// order; an empty repeated field gives an empty list.
        /// </summary>
        static private List<NGSensorMeasurementConfiguration> ReadSensorConfigurationsFromFrame(Google.Protobuf.Collections.RepeatedField<Sensormeasurementconfiguration.SensorMeasurementConfiguration> sensorMeasurementConfigurations)
        {
            List<NGSensorMeasurementConfiguration> iNGSensorMeasurementConfigurations = new List<NGSensorMeasurementConfiguration>();
            foreach (Sensormeasurementconfiguration.SensorMeasurementConfiguration sensorMeasurementConfiguration_it in sensorMeasurementConfigurations)
            {
                // The int cast on SENSORVIRTUALID undoes the uint cast on write, so a stored
                // 4294967295 reads back as -1. SensorStatus2RequestRate is assigned from the
                // message, so a message without that field yields 0 rather than the property's
                // default.
                iNGSensorMeasurementConfigurations.Add(new NGSensorMeasurementConfiguration()
                {
                    FunctionalLocationConfigID = sensorMeasurementConfiguration_it.FUNCTIONALLOCATIONCONFIGID,
                    SensorVirtualID = (int)sensorMeasurementConfiguration_it.SENSORVIRTUALID,
                    SensorHWID = sensorMeasurementConfiguration_it.SENSORHWID,
                    SensorMissingTimeout = sensorMeasurementConfiguration_it.SENSORMISSINGTIMEOUT,
                    MeasurementTypes = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertMeasurementCmdParapFromProto(sensorMeasurementConfiguration_it.MEASUREMENTCMDPARAM),
                    SensorStatus2RequestRate = sensorMeasurementConfiguration_it.SENSORSTATUS2REQUESTRATE
                });
            }
            return iNGSensorMeasurementConfigurations;
        }

        /// <summary>
        /// Copies the ID and the four rate values of each functional-location entry, keeping field
        /// order.
        /// </summary>
        static private List<NGFunctionalLocationConfiguration> ReadFLConfigurationsFromFrame(Google.Protobuf.Collections.RepeatedField<Functionallocationconfiguration.FunctionalLocationConfiguration> functionalLocationConfigurations)
        {
            List<NGFunctionalLocationConfiguration> iFunctionalLocationConfiguration = new List<NGFunctionalLocationConfiguration>();
            foreach (Functionallocationconfiguration.FunctionalLocationConfiguration functionalLocationConfiguration_it in functionalLocationConfigurations)
            {
                iFunctionalLocationConfiguration.Add(new NGFunctionalLocationConfiguration()
                {
                    FunctionalLocationConfigID = functionalLocationConfiguration_it.FUNCTIONALLOCATIONCONFIGID,
                    MeasRateAlarm = functionalLocationConfiguration_it.MEASRATEALARM,
                    MeasRateNoAlarm = functionalLocationConfiguration_it.MEASRATENOALARM,
                    TwfRateAlarm = functionalLocationConfiguration_it.TWFRATEALARM,
                    TwfRateNoAlarm = functionalLocationConfiguration_it.TWFRATENOALARM
                });
            }
            return iFunctionalLocationConfiguration;
        }

        /// <summary>
        /// Builds the message from the current properties, which includes the current
        /// GatewayConfigurationCRC value, and passes it to NGCRC32.calcCrc_GatewayConfiguration
        /// with a uint.MaxValue seed. The result is returned, not stored.
        /// </summary>
        public UInt32 CalculateCRC32()
        {
            return NGCRC32.calcCrc_GatewayConfiguration(this.WriteToFrame(), uint.MaxValue);
        }
    }
    /// <summary>
    /// Per-sensor settings. MeasurementTypes is converted to and from the protobuf command
    /// parameter by GatewayProtoConvertHelper.
    /// </summary>
    public class NGSensorMeasurementConfiguration
    {
        /// <summary>
        /// Held as int but written as uint through a cast that wraps in the default unchecked
        /// context, so -1 is written as 4294967295.
        /// </summary>
        public int SensorVirtualID { get; set; }
        public uint FunctionalLocationConfigID { get; set; }
        public string SensorHWID { get; set; } = "";
        public uint SensorMissingTimeout { get; set; }
        public List<NGEnums.IMxOneStreamType> MeasurementTypes { get; set; } = new List<NGEnums.IMxOneStreamType>();
        /// <summary>
        /// This default applies only to objects built in code; Deserialize overwrites it with the
        /// message value.
        /// </summary>
        public uint SensorStatus2RequestRate { get; set; } = 86400u;

        public Sensormeasurementconfiguration.SensorMeasurementConfiguration WriteToFrame()
        {
            Sensormeasurementconfiguration.SensorMeasurementConfiguration sensorMeasurementConfiguration = new Sensormeasurementconfiguration.SensorMeasurementConfiguration()
            {
                FUNCTIONALLOCATIONCONFIGID = this.FunctionalLocationConfigID,
                SENSORHWID = this.SensorHWID,
                MEASUREMENTCMDPARAM = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertMeasurementCmdParapToProto(this.MeasurementTypes),
                SENSORMISSINGTIMEOUT = this.SensorMissingTimeout,
                SENSORVIRTUALID = (uint)this.SensorVirtualID,
                SENSORSTATUS2REQUESTRATE = this.SensorStatus2RequestRate
            };
            return sensorMeasurementConfiguration;
        }
    }

    /// <summary>
    /// Per-functional-location settings: an ID plus separate measurement and TWF rates for the
    /// alarm and no-alarm cases, copied field-for-field to and from the protobuf message.
    /// </summary>
    public class NGFunctionalLocationConfiguration
    {
        public uint FunctionalLocationConfigID { get; set; }
        public uint MeasRateNoAlarm { get; set; }
        public uint MeasRateAlarm { get; set; }
        public uint TwfRateNoAlarm { get; set; }
        public uint TwfRateAlarm { get; set; }

        public Functionallocationconfiguration.FunctionalLocationConfiguration WriteToFrame()
        {
            Functionallocationconfiguration.FunctionalLocationConfiguration functionalLocationConfiguration = new Functionallocationconfiguration.FunctionalLocationConfiguration()
            {
                FUNCTIONALLOCATIONCONFIGID = this.FunctionalLocationConfigID,
                MEASRATEALARM = this.MeasRateAlarm,
                MEASRATENOALARM = this.MeasRateNoAlarm,
                TWFRATEALARM = this.TwfRateAlarm,
                TWFRATENOALARM = this.TwfRateNoAlarm


            };
            return functionalLocationConfiguration;


        }
    }
}
