using System;
using System.Text;
using Uint32 = System.UInt32;
using Phase1;
using Wrappertosensor;
using NextGenerationDataService.Utils;
using static CM.Core.Enums;

namespace NextGenerationDataService.Gateway
{
    /// <summary>
    /// Settings object for one sensor. WriteToFrame and ReadFromFrame must list the same fields, so
    /// a field added to one has to be added to the other or it will not survive a round trip.
    /// </summary>
    public class NGSensorConfiguration : NGToSensorMessage
    {
        #region MessageData

        /// <summary>
        /// Configuration CRC
        /// </summary>
        public UInt32 ConfigurationCRC { get; set; }

        /// <summary>
        /// aquisition time 
        /// </summary>
        public uint TMEASSLOT { get; set; }

        // Acceleration Cluster

        /// <summary>
        /// number of spectrum aquisition per hour
        /// </summary>
        public UInt32 ACCMEASRATE { get; set; }
        /// <summary>
        /// number of aquisition samples
        /// </summary>
        public CM_NoSamples AccNoSamples { get; set; }= CM_NoSamples.e1024; 

        /// <summary>
        /// maximum frequency of the spectrum
        /// </summary>
        public CM_FFTFrequencyRange AccFMax {get ; set; }= CM_FFTFrequencyRange.F10000;

        /// <summary>
        /// time waveform aquisition per hour
        /// </summary>
        public UInt32 ACCTWFSAVERATE { get;  set; }
        /// <summary>
        /// CMP high warning threshold
        /// </summary>
        public Single AccHW { get; set; }
        /// <summary>
        /// CMP high highthreshold
        /// </summary>
        public Single AccHA { get; set; }
        /// <summary>
        /// CMP low warning threshold
        /// </summary>
        public Single AccLW { get; set; }
        /// <summary>
        /// CMP low low threshold
        /// </summary>
        public Single AccLA { get; set; }

        /// <summary>
        /// no of status frames to delay status alarm return to ok
        /// </summary>
        public UInt32 ACCPPALARMHYS { get; set; }
        /// <summary>
        /// number of status frame to evaluate alarm
        /// </summary>
        public UInt32 ACCPPALARMN { get; set; }=1; 
        /// <summary>
        /// number of values with alarm in N to activate alarm
        /// </summary>
        public UInt32 ACCPPALARMM { get; set; }=1;
        /// <summary>
        /// status frame transmission rate per hour
        /// </summary>
        public UInt32 ACCPPSTATUSFRAMETRIGGER { get; set; }
        /// <summary>
        /// time waveform transmission per hour
        /// </summary>
        public UInt32 ACCPPTWFTRIGGER { get; set; }



        // Velocity Cluster

        /// <summary>
        /// number of spectrum aquisition per hour
        /// </summary>
        public UInt32 VELMEASRATE { get; set; }
        /// <summary>
        /// number of aquisition samples
        /// </summary>
        public CM_NoSamples VelNoSamples { get; set; } = CM_NoSamples.e1024;

        /// <summary>
        /// time waveform aquisition per hour
        /// </summary>
        public UInt32 VELTWFSAVERATE { get; set; }
        /// <summary>
        /// VELRMS high warning threshold
        /// </summary>
        public Single VelHW { get; set; }
        /// <summary>
        /// VELRMS high highthreshold
        /// </summary>
        public Single VelHA { get; set; }
        /// <summary>
        /// VELRMS low warning threshold
        /// </summary>
        public Single VelLW { get; set; }
        /// <summary>
        /// VELRMS low low threshold
        /// </summary>
        public Single VelLA { get; set; }
        /// <summary>
        /// no of status frames to delay status alarm return to ok
        /// </summary>
        public UInt32 VELRMSALARMHYS { get; set; }
        /// <summary>
        /// number of status frame to evaluate alarm
        /// </summary>
        public UInt32 VELRMSALARMN { get; set; }
        /// <summary>
        /// number of values with alarm in N to activate alarm
        /// </summary>
        public UInt32 VELRMSALARMM { get; set; }
        /// <summary>
        /// status frame transmission rate per hour
        /// </summary>
        public UInt32 VELRMSSTATUSFRAMETRIGGER { get; set; }
        /// <summary>
        /// time waveform transmission per hour
        /// </summary>
        public UInt32 VELRMSTWFTRIGGER { get; set; }


        // Env1 Cluster

        /// <summary>
        /// number of spectrum aquisition per hour
        /// </summary>
        public UInt32 ENV1MEASRATE { get; set; }
        /// <summary>
        /// number of aquisition samples
        /// </summary>
        public CM_NoSamples ENV1NUMSAMPLES { get; set; } = CM_NoSamples.e1024;

        /// <summary>
        /// time waveform aquisition per hour
        /// </summary>
        public UInt32 ENV1TWFSAVERATE { get; set; }
        /// <summary>
        /// ENV1 high warning threshold
        /// </summary>
        public Single Env1HW { get; set; }
        /// <summary>
        /// ENV1 high highthreshold
        /// </summary>
        public Single Env1HA { get; set; }
        /// <summary>
        /// ENV1 low warning threshold
        /// </summary>
        public Single Env1LW { get; set; }
        /// <summary>
        /// ENV1 low low threshold
        /// </summary>
        public Single Env1LA { get; set; }
        /// <summary>
        /// no of status frames to delay status alarm return to ok
        /// </summary>
        public UInt32 ENV1PPALARMHYS { get; set; }
        /// <summary>
        /// number of status frame to evaluate alarm
        /// </summary>
        public UInt32 ENV1PPALARMN { get; set; }=1;
        /// <summary>
        /// number of values with alarm in N to activate alarm
        /// </summary>
        public UInt32 ENV1PPALARMM { get; set; }=1;
        /// <summary>
        /// status frame transmission rate per hour
        /// </summary>
        public UInt32 ENV1STATUSFRAMETRIGGER { get; set; }
        /// <summary>
        /// time waveform transmission per hour
        /// </summary>
        public UInt32 ENV1TWFTRIGGER { get; set; }

        // Env2 Cluster

        /// <summary>
        /// number of spectrum aquisition per hour
        /// </summary>
        public UInt32 ENV2MEASRATE { get; set; }
        /// <summary>
        /// number of aquisition samples
        /// </summary>
        public CM_NoSamples ENV2NUMSAMPLES { get; set; } = CM_NoSamples.e1024;

        /// <summary>
        /// time waveform aquisition per hour
        /// </summary>
        public UInt32 ENV2TWFSAVERATE { get; set; }
        /// <summary>
        /// ENV2 high warning threshold
        /// </summary>
        public Single Env2HW { get; set; }
        /// <summary>
        /// ENV2 high highthreshold
        /// </summary>
        public Single Env2HA { get; set; }
        /// <summary>
        /// ENV2 low warning threshold
        /// </summary>
        public Single Env2LW { get; set; }
        /// <summary>
        /// ENV2 low low threshold
        /// </summary>
        public Single Env2LA { get; set; }
        /// <summary>
        /// no of status frames to delay status alarm return to ok
        /// </summary>
        public UInt32 ENV2PPALARMHYS { get; set; }
        /// <summary>
        /// number of status frame to evaluate alarm
        /// </summary>
        public UInt32 ENV2PPALARMN { get; set; }=1;
        /// <summary>
        /// number of values with alarm in N to activate alarm
        /// </summary>
        public UInt32 ENV2PPALARMM { get; set; }=1;
        /// <summary>
        /// status frame transmission rate per hour
        /// </summary>
        public UInt32 ENV2STATUSFRAMETRIGGER { get; set; }
        /// <summary>
        /// time waveform transmission per hour
        /// </summary>
        public UInt32 ENV2TWFTRIGGER { get; set; }

        // Env3 Cluster

        /// <summary>
        /// number of spectrum aquisition per hour
        /// </summary>
        public UInt32 ENV3MEASRATE { get; set; }

        /// <summary>
        /// number of aquisition samples
        /// </summary>
        public CM_NoSamples Env3NoSamples { get; set; } = CM_NoSamples.e1024;

        /// <summary>
        /// maximum frequency of the spectrum
        /// </summary>
        public CM_FFTFrequencyRange ENV3FMAX { get; set; }= CM_FFTFrequencyRange.F1000;

        /// <summary>
        /// time waveform aquisition per hour
        /// </summary>
        public UInt32 ENV3TWFSAVERATE { get; set; }
        /// <summary>
        /// ENV3 high warning threshold
        /// </summary>
        public Single Env3HW { get; set; }
        /// <summary>
        /// ENV3 high highthreshold
        /// </summary>
        public Single Env3HA { get; set; }
        /// <summary>
        /// ENV3 low warning threshold
        /// </summary>
        public Single Env3LW { get; set; }
        /// <summary>
        /// ENV3 low low threshold
        /// </summary>
        public Single Env3LA { get; set; }
        /// <summary>
        /// no of status frames to delay status alarm return to ok
        /// </summary>
        public UInt32 ENV3PPALARMHYS { get; set; }
        /// <summary>
        /// number of status frame to evaluate alarm
        /// </summary>
        public UInt32 ENV3PPALARMN { get; set; } = 1;
        /// <summary>
        /// number of values with alarm in N to activate alarm
        /// </summary>
        public UInt32 ENV3PPALARMM { get; set; } = 1;
        /// <summary>
        /// status frame transmission rate per hour
        /// </summary>
        public UInt32 ENV3STATUSFRAMETRIGGER { get; set; }
        /// <summary>
        /// time waveform transmission per hour
        /// </summary>
        public UInt32 ENV3TWFTRIGGER { get; set; }

        // Env4 Cluster

        /// <summary>
        /// number of spectrum aquisition per hour
        /// </summary>
        public UInt32 ENV4MEASRATE { get; set; }
        /// <summary>
        /// number of aquisition samples
        /// </summary>
        public CM_NoSamples ENV4NUMSAMPLES { get; set; } = CM_NoSamples.e1024;

        /// <summary>
        /// time waveform aquisition per hour
        /// </summary>
        public UInt32 ENV4TWFSAVERATE { get; set; }
        /// <summary>
        /// ENV4 high warning threshold
        /// </summary>
        public Single Env4HW { get; set; }
        /// <summary>
        /// ENV4 high highthreshold
        /// </summary>
        public Single Env4HA { get; set; }
        /// <summary>
        /// ENV4 low warning threshold
        /// </summary>
        public Single Env4LW { get; set; }
        /// <summary>
        /// ENV4 low low threshold
        /// </summary>
        public Single Env4LA { get; set; }
        /// <summary>
        /// no of status frames to delay status alarm return to ok
        /// </summary>
        public UInt32 ENV4PPALARMHYS { get; set; }
        /// <summary>
        /// number of status frame to evaluate alarm
        /// </summary>
        public UInt32 ENV4PPALARMN { get; set; }
        /// <summary>
        /// number of values with alarm in N to activate alarm
        /// </summary>
        public UInt32 ENV4PPALARMM { get; set; }
        /// <summary>
        /// status frame transmission rate per hour
        /// </summary>
        public UInt32 ENV4STATUSFRAMETRIGGER { get; set; }
        /// <summary>
        /// time waveform transmission per hour
        /// </summary>
        public UInt32 ENV4TWFTRIGGER { get; set; }


        // Temperature cluster
        /// <summary>
        /// number of temperature aquisition per hour
        /// </summary>
        public UInt32 TEMPMEASRATE { get; set; }

        /// <summary>
        /// temperature high warning threshold
        /// </summary>
        public float TempHW { get; set; } = 130.0f;
        /// <summary>
        /// temperature high highthreshold
        /// </summary>
        public float TempHA { get; set; } = 130.0f;
        /// <summary>
        /// temperature low warning threshold
        /// </summary>
        public float TempLW { get; set; } = 15.0f;
        /// <summary>
        /// temperature low low threshold
        /// </summary>
        public float TempLA { get; set; } = 15.0f;
        /// <summary>
        /// no of status frames to delay status alarm return to ok
        /// </summary>
        public UInt32 TEMPALARMHYS { get; set; }
        /// <summary>
        /// number of status frame to evaluate alarm
        /// </summary>
        public UInt32 TEMPALARMN { get; set; }=1;
        /// <summary>
        /// number of values with alarm in N to activate alarm
        /// </summary>
        public UInt32 TEMPALARMM { get; set; }=1;
        /// <summary>
        /// status frame transmission rate per hour
        /// </summary>
        public UInt32 TEMPSTATUSFRAMETRIGGER { get; set; }
        /// <summary>
        /// time waveform transmission per hour
        /// </summary>
        public UInt32 TEMPTWFTRIGGER { get; set; }


        /// <summary>
        /// NextGenDataService V2.0 Sensor Status and Channel Status Tx Rate
        /// number of status of the sensor per hour
        /// </summary>
        public UInt32 STATUSTXRATE { get; set; } = 480;

        /// <summary>
        /// NextGenDataService V2.0 Sensor Status 2 and Channel Status Tx Rate
        /// number of status of the sensor per hour
        /// </summary>
        public UInt32 STATUS2TXRATE { get; set; } = 480;

        // NOT NORMAL MEASUREMENT RATE
        /// <summary>
        /// NextGenDataService V2.0 measurement rate for acceleration channel
        /// when not normal during operation
        /// </summary>
        public uint ACCMEASRATENOTNORMAL { get; set; }

        /// <summary>
        /// NextGenDataService V2.0 measurement rate for velocity channel
        /// when not normal during operation
        /// </summary>
        public uint VELMEASRATENOTNORMAL { get; set; }

        /// <summary>
        /// NextGenDataService V2.0 measurement rate for env1 channel
        /// when not normal during operation
        /// </summary>
        public uint ENV1MEASRATENOTNORMAL { get; set; }

        /// <summary>
        /// NextGenDataService V2.0 measurement rate for env2 channel
        /// when not normal during operation
        /// </summary>
        public uint ENV2MEASRATENOTNORMAL { get; set; }

        /// <summary>
        /// NextGenDataService V2.0 measurement rate for env3 channel
        /// when not normal during operation
        /// </summary>
        public uint ENV3MEASRATENOTNORMAL { get; set; }

        /// <summary>
        /// NextGenDataService V2.0 measurement rate for env4 channel
        /// when not normal during operation
        /// </summary>
        public uint ENV4MEASRATENOTNORMAL { get; set; }

        /// <summary>
        /// NextGenDataService V2.0 measurement rate for temperature channel
        /// when not normal during operation
        /// </summary>
        public uint TEMPMEASRATENOTNORMAL { get; set; }

        /// <summary>
        /// NextGenDataService V2.0 Device sends a <i>still alive notification</i> every X seconds configured by this field. 
        /// </summary>
        public uint StillAliveHeartbeat { get; set; } = 1440;

        /// <summary>
        /// NextGenDataService V2.0 Field includes the number of minutes to stay in "FW Update Mode", 
        /// after that it will return back to "normal Mode"
        /// </summary>
        public uint FirmwareUpdateTimeout { get; set; } = 420;
        #endregion
        #region Methods

        /// <summary>
        /// Builds the bytes sent to the sensor: the V1 frame is wrapped for the sensor and then
        /// written to a buffer. Deserialize expects the buffer layout produced here.
        /// </summary>
        public byte[] Serialize()
        {
            // The frame is built from the current property values at call time, so properties must
            // be set before serializing.
            var config = WriteToFrame();
            var wrapper =  Wrap(config);
            var protoBytes = SerializingTools.WriteProtoFrameToBuffer(wrapper);

            return protoBytes;
        }

        public Phase1.Configuration WriteToFrame()
        {
            var retVal = new Phase1.Configuration();
            var frame = new ConfigurationV1();

            frame.CONFIGURATIONCRC = ConfigurationCRC;
            frame.TMEASSLOT = TMEASSLOT;

            // Acceleration and Env3 share one FMAXCONFIG field. Changing either AccFMax or
            // ENV3FMAX changes the same field, and ReadFromFrame splits it back into both.
            frame.FMAXCONFIG = SensorProtoConvertHelper.ConvertFmaxConfigToProto(AccFMax, ENV3FMAX);

            frame.ACCMEASRATE = ACCMEASRATE;
            frame.ACCNUMSAMPLES = SensorProtoConvertHelper.ConvertNumSamplesToProto(AccNoSamples);
            frame.ACCTWFSAVERATE = ACCTWFSAVERATE;
            // The threshold is sent as a whole number of resolution steps. Convert.ToUInt32 rounds
            // to the nearest integer, with ties going to even. It throws OverflowException for
            // negative values below -0.5 and for results above UInt32.MaxValue.
            frame.ACCPPHIGHTRH = Convert.ToUInt32((AccHW / VIBACCPPVALUERESOLUTION));
            frame.ACCPPHIGHHIGHTRH = Convert.ToUInt32((AccHA / VIBACCPPVALUERESOLUTION));
            frame.ACCPPLOWTRH = Convert.ToUInt32((AccLW / VIBACCPPVALUERESOLUTION));
            frame.ACCPPLOWLOWTRH = Convert.ToUInt32((AccLA / VIBACCPPVALUERESOLUTION));
            frame.ACCPPALARMHYS = ACCPPALARMHYS;
            frame.ACCPPALARMN = ACCPPALARMN;
            frame.ACCPPALARMM = ACCPPALARMM;
            frame.ACCPPSTATUSFRAMETRIGGER = ACCPPSTATUSFRAMETRIGGER;
            frame.ACCPPTWFTRIGGER = ACCPPTWFTRIGGER;

            frame.VELMEASRATE = VELMEASRATE;
            frame.VELNUMSAMPLES = SensorProtoConvertHelper.ConvertNumSamplesToProto(VelNoSamples);
            frame.VELTWFSAVERATE = VELTWFSAVERATE;
            // Velocity thresholds use their own resolution constant, not the acceleration one, so
            // the two channels cannot share one scale.
            frame.VELRMSHIGHTRH = Convert.ToUInt32(VelHW / VELRMSVALUERESOLUTION);
            frame.VELRMSHIGHHIGHTRH = Convert.ToUInt32(VelHA / VELRMSVALUERESOLUTION);
            frame.VELRMSLOWTRH = Convert.ToUInt32(VelLW / VELRMSVALUERESOLUTION);
            frame.VELRMSLOWLOWTRH = Convert.ToUInt32(VelLA / VELRMSVALUERESOLUTION);
            frame.VELRMSALARMHYS = VELRMSALARMHYS;
            frame.VELRMSALARMN = VELRMSALARMN;
            frame.VELRMSALARMM = VELRMSALARMM;
            frame.VELRMSSTATUSFRAMETRIGGER = VELRMSSTATUSFRAMETRIGGER;
            frame.VELRMSTWFTRIGGER = VELRMSTWFTRIGGER;

            frame.ENV1MEASRATE = ENV1MEASRATE;
            frame.ENV1NUMSAMPLES = SensorProtoConvertHelper.ConvertNumSamplesToProto(ENV1NUMSAMPLES);
            frame.ENV1TWFSAVERATE = ENV1TWFSAVERATE;
            // Envelope thresholds are sent in steps of 0.001. For example, 2.5 becomes 2500 and
            // 0.0014 becomes 1. Negative inputs throw, as in the acceleration thresholds above.
            frame.ENV1PPHIGHTRH = Convert.ToUInt32(Env1HW / 0.001);
            frame.ENV1PPHIGHHIGHTRH = Convert.ToUInt32(Env1HA / 0.001);
            frame.ENV1PPLOWTRH = Convert.ToUInt32(Env1LW / 0.001);
            frame.ENV1PPLOWLOWTRH = Convert.ToUInt32(Env1LA / 0.001);
            frame.ENV1PPALARMHYS = ENV1PPALARMHYS;
            frame.ENV1PPALARMN = ENV1PPALARMN;
            frame.ENV1PPALARMM = ENV1PPALARMM;
            frame.ENV1STATUSFRAMETRIGGER = ENV1STATUSFRAMETRIGGER;
            frame.ENV1TWFTRIGGER = ENV1TWFTRIGGER;

            frame.ENV2MEASRATE = ENV2MEASRATE;
            frame.ENV2NUMSAMPLES = SensorProtoConvertHelper.ConvertNumSamplesToProto(ENV2NUMSAMPLES);
            frame.ENV2TWFSAVERATE = ENV2TWFSAVERATE;
            frame.ENV2PPHIGHTRH = Convert.ToUInt32(Env2HW / 0.001);
            frame.ENV2PPHIGHHIGHTRH = Convert.ToUInt32(Env2HA / 0.001);
            frame.ENV2PPLOWTRH = Convert.ToUInt32(Env2LW / 0.001);
            frame.ENV2PPLOWLOWTRH = Convert.ToUInt32(Env2LA / 0.001);
            frame.ENV2PPALARMHYS = ENV2PPALARMHYS;
            frame.ENV2PPALARMN = ENV2PPALARMN;
            frame.ENV2PPALARMM = ENV2PPALARMM;
            frame.ENV2STATUSFRAMETRIGGER = ENV2STATUSFRAMETRIGGER;
            frame.ENV2TWFTRIGGER = ENV2TWFTRIGGER;

            frame.ENV3MEASRATE = ENV3MEASRATE;
            frame.ENV3NUMSAMPLES = SensorProtoConvertHelper.ConvertNumSamplesToProto(Env3NoSamples);
            frame.ENV3TWFSAVERATE = ENV3TWFSAVERATE;
            frame.ENV3PPHIGHTRH = Convert.ToUInt32(Env3HW / 0.001);
            frame.ENV3PPHIGHHIGHTRH = Convert.ToUInt32(Env3HA / 0.001);
            frame.ENV3PPLOWTRH = Convert.ToUInt32(Env3LW / 0.001);
            frame.ENV3PPLOWLOWTRH = Convert.ToUInt32(Env3LA / 0.001);
            frame.ENV3PPALARMHYS = ENV3PPALARMHYS;
            frame.ENV3PPALARMN = ENV3PPALARMN;
            frame.ENV3PPALARMM = ENV3PPALARMM;
            frame.ENV3STATUSFRAMETRIGGER = ENV3STATUSFRAMETRIGGER;
            frame.ENV3TWFTRIGGER = ENV3TWFTRIGGER;

            frame.ENV4MEASRATE = ENV4MEASRATE;
            frame.ENV4NUMSAMPLES = SensorProtoConvertHelper.ConvertNumSamplesToProto(ENV4NUMSAMPLES);
            frame.ENV4TWFSAVERATE = ENV4TWFSAVERATE;
            frame.ENV4PPHIGHTRH = Convert.ToUInt32(Env4HW / 0.001);
            frame.ENV4PPHIGHHIGHTRH = Convert.ToUInt32(Env4HA / 0.001);
            frame.ENV4PPLOWTRH = Convert.ToUInt32(Env4LW / 0.001);
            frame.ENV4PPLOWLOWTRH = Convert.ToUInt32(Env4LA / 0.001);
            frame.ENV4PPALARMHYS = ENV4PPALARMHYS;
            frame.ENV4PPALARMN = ENV4PPALARMN;
            frame.ENV4PPALARMM = ENV4PPALARMM;
            frame.ENV4STATUSFRAMETRIGGER = ENV4STATUSFRAMETRIGGER;
            frame.ENV4TWFTRIGGER = ENV4TWFTRIGGER;

            frame.TEMPMEASRATE = TEMPMEASRATE;
            // Temperatures are first rounded to whole integers, so fractions are lost before the
            // helper converts them. For example, 15.5 becomes 16 and 14.5 becomes 14, because ties
            // go to even. With the defaults, 130 and 15 are sent.
            frame.TEMPHIGHTRH = SensorProtoConvertHelper.ConvertTemperatureThresholdToProto(Convert.ToInt32(TempHW));
            frame.TEMPHIGHHIGHTRH = SensorProtoConvertHelper.ConvertTemperatureThresholdToProto(Convert.ToInt32(TempHA));
            frame.TEMPLOWTRH = SensorProtoConvertHelper.ConvertTemperatureThresholdToProto(Convert.ToInt32(TempLW));
            frame.TEMPLOWLOWTRH = SensorProtoConvertHelper.ConvertTemperatureThresholdToProto(Convert.ToInt32(TempLA));
            frame.TEMPALARMHYS = TEMPALARMHYS;
            frame.TEMPALARMN = TEMPALARMN;
            frame.TEMPALARMM = TEMPALARMM;
            frame.TEMPSTATUSFRAMETRIGGER = TEMPSTATUSFRAMETRIGGER;
            frame.TEMPTWFTRIGGER = TEMPTWFTRIGGER;
            // Status rates default to 480 per hour unless the caller overrides them.
            frame.STATUSTXRATE = this.STATUSTXRATE;
            frame.STATUS2TXRATE = STATUS2TXRATE;

            frame.ACCMEASRATENOTNORMAL = ACCMEASRATENOTNORMAL;
            frame.VELMEASRATENOTNORMAL = VELMEASRATENOTNORMAL;
            frame.ENV1MEASRATENOTNORMAL = ENV1MEASRATENOTNORMAL;
            frame.ENV2MEASRATENOTNORMAL = ENV2MEASRATENOTNORMAL;
            frame.ENV3MEASRATENOTNORMAL = ENV3MEASRATENOTNORMAL;
            frame.ENV4MEASRATENOTNORMAL = ENV4MEASRATENOTNORMAL;
            frame.TEMPMEASRATENOTNORMAL = TEMPMEASRATENOTNORMAL;
            frame.STILLALIVEHEARTBEATTIME = StillAliveHeartbeat;
            frame.FWUPDATETIMEOUT = FirmwareUpdateTimeout;

            // Only the V1 variant is ever set, so the result's VersionCase is always
            // ConfigurationV1.
            retVal.ConfigurationV1 = frame;

            return retVal;
        }

        /// <summary>
        /// Reverses Serialize. The input must be non-empty, proto3-encoded, and carry a CRC that
        /// matches the stripped payload. Any of these failures throws, and nothing is returned.
        /// </summary>
        public static NGSensorConfiguration Deserialize(byte[] iInputBytes)
        {
            if (iInputBytes == null || iInputBytes.Length == 0)
                throw new Exception("No input array specified in NGSensorConfiguration.ReadFromBuffer");

            // The encoding is checked before the CRC, so unsupported payloads are rejected without
            // parsing.
            var encoding = SerializingTools.GetPayloadEncoding(iInputBytes);

            if (encoding != SerializingTools.PayloadEncoding.proto3)
                throw new Exception(String.Format("Unsupported Encoding: {0}", encoding));

            // The CRC is read from the unstripped input, and the check is then run on the stripped
            // bytes. The two calls must see the same buffer.
            var CRCinput = SerializingTools.GetPayloadCRCValue(iInputBytes);
            var strippedInput = SerializingTools.StripPayload(iInputBytes);
            

            // The seed is uint.MaxValue. The sender must use the same seed, or every check fails.
            Uint32 crc = NGCRC32.calculateByteBuffer(uint.MaxValue, strippedInput, strippedInput.Length);

            // The CRC is checked before any protobuf parsing, so a corrupted buffer never reaches
            // MergeFrom.
            if (crc != CRCinput)
                throw new Exception("Recived payload CRC check failed: NGGatewayConfiguration");

            var wrappedConfig = new WrapperToSensor();
            wrappedConfig.MergeFrom(new Google.Protobuf.CodedInputStream(strippedInput));
            // Unpack throws if the packed message is not a Phase1.Configuration.
            return ReadFromFrame(wrappedConfig.DataToSensor.Unpack<Phase1.Configuration>());
        }

        /// <summary>
        /// Maps a frame back to properties. Thresholds are multiplied by the same resolutions that
        /// WriteToFrame divides by. For example, an ENV count of 2500 gives 2.5.
        /// </summary>
        public static NGSensorConfiguration ReadFromFrame(Phase1.Configuration configurationFrame)
        {
            NGSensorConfiguration retVal = new NGSensorConfiguration();

            // A frame of any version other than V1 yields an object with MessageVersion 0 and all
            // property defaults. The caller has to check MessageVersion to tell this apart from
            // real data.
            if (configurationFrame.VersionCase != Phase1.Configuration.VersionOneofCase.ConfigurationV1)
            {
                retVal.MessageVersion = 0;
                return retVal;
            }

            ConfigurationV1 frame = configurationFrame.ConfigurationV1;

            retVal.MessageVersion = 1;

            retVal.ConfigurationCRC = frame.CONFIGURATIONCRC;
            retVal.TMEASSLOT = frame.TMEASSLOT;

            retVal.ACCMEASRATE = frame.ACCMEASRATE;

            retVal.AccNoSamples = SensorProtoConvertHelper.ConvertNumSamplesFromProto(frame.ACCNUMSAMPLES);
            // Acceleration and Env3 are both decoded from the shared FMAXCONFIG field with
            // separate helpers. Keep these in step with ConvertFmaxConfigToProto.
            retVal.AccFMax = SensorProtoConvertHelper.ConvertFmaxConfigAccFromProto(frame.FMAXCONFIG);

            retVal.ACCTWFSAVERATE = frame.ACCTWFSAVERATE;
            // The product is computed before narrowing to Single, so tiny rounding differences
            // against the value originally set are possible.
            retVal.AccHW = Convert.ToSingle(frame.ACCPPHIGHTRH * VIBACCPPVALUERESOLUTION);
            retVal.AccHA = Convert.ToSingle(frame.ACCPPHIGHHIGHTRH * VIBACCPPVALUERESOLUTION);
            retVal.AccLW = Convert.ToSingle(frame.ACCPPLOWTRH * VIBACCPPVALUERESOLUTION);
            retVal.AccLA = Convert.ToSingle(frame.ACCPPLOWLOWTRH * VIBACCPPVALUERESOLUTION);
            retVal.ACCPPALARMHYS = frame.ACCPPALARMHYS;
            // Values come straight from the frame, so a frame with 0 here replaces the property
            // default of 1.
            retVal.ACCPPALARMN = frame.ACCPPALARMN;
            retVal.ACCPPALARMM = frame.ACCPPALARMM;
            retVal.ACCPPSTATUSFRAMETRIGGER = frame.ACCPPSTATUSFRAMETRIGGER;
            retVal.ACCPPTWFTRIGGER = frame.ACCPPTWFTRIGGER;

            retVal.VELMEASRATE = frame.VELMEASRATE;
            retVal.VelNoSamples = SensorProtoConvertHelper.ConvertNumSamplesFromProto(frame.VELNUMSAMPLES);
            retVal.VELTWFSAVERATE = frame.VELTWFSAVERATE;
            retVal.VelHW = Convert.ToSingle(frame.VELRMSHIGHTRH * VELRMSVALUERESOLUTION);
            retVal.VelHA = Convert.ToSingle(frame.VELRMSHIGHHIGHTRH * VELRMSVALUERESOLUTION);
            retVal.VelLW = Convert.ToSingle(frame.VELRMSLOWTRH * VELRMSVALUERESOLUTION);
            retVal.VelLA = Convert.ToSingle(frame.VELRMSLOWLOWTRH * VELRMSVALUERESOLUTION);
            retVal.VELRMSALARMHYS = frame.VELRMSALARMHYS;
            retVal.VELRMSALARMN = frame.VELRMSALARMN;
            retVal.VELRMSALARMM = frame.VELRMSALARMM;
            retVal.VELRMSSTATUSFRAMETRIGGER = frame.VELRMSSTATUSFRAMETRIGGER;
            retVal.VELRMSTWFTRIGGER = frame.VELRMSTWFTRIGGER;

            retVal.ENV1MEASRATE = frame.ENV1MEASRATE;
            retVal.ENV1NUMSAMPLES = SensorProtoConvertHelper.ConvertNumSamplesFromProto(frame.ENV1NUMSAMPLES);
            retVal.ENV1TWFSAVERATE = frame.ENV1TWFSAVERATE;
            retVal.Env1HW = Convert.ToSingle(frame.ENV1PPHIGHTRH * 0.001);
            retVal.Env1HA = Convert.ToSingle(frame.ENV1PPHIGHHIGHTRH * 0.001);
            retVal.Env1LW = Convert.ToSingle(frame.ENV1PPLOWTRH * 0.001);
            retVal.Env1LA = Convert.ToSingle(frame.ENV1PPLOWLOWTRH * 0.001);
            retVal.ENV1PPALARMHYS = frame.ENV1PPALARMHYS;
            retVal.ENV1PPALARMN = frame.ENV1PPALARMN;
            retVal.ENV1PPALARMM = frame.ENV1PPALARMM;
            retVal.ENV1STATUSFRAMETRIGGER = frame.ENV1STATUSFRAMETRIGGER;
            retVal.ENV1TWFTRIGGER = frame.ENV1TWFTRIGGER;

            retVal.ENV2MEASRATE = frame.ENV2MEASRATE;
            retVal.ENV2NUMSAMPLES = SensorProtoConvertHelper.ConvertNumSamplesFromProto(frame.ENV2NUMSAMPLES);
            retVal.ENV2TWFSAVERATE = frame.ENV2TWFSAVERATE;
            retVal.Env2HW = Convert.ToSingle(frame.ENV2PPHIGHTRH * 0.001);
            retVal.Env2HA = Convert.ToSingle(frame.ENV2PPHIGHHIGHTRH * 0.001);
            retVal.Env2LW = Convert.ToSingle(frame.ENV2PPLOWTRH * 0.001);
            retVal.Env2LA = Convert.ToSingle(frame.ENV2PPLOWLOWTRH * 0.001);
            retVal.ENV2PPALARMHYS = frame.ENV2PPALARMHYS;
            retVal.ENV2PPALARMN = frame.ENV2PPALARMN;
            retVal.ENV2PPALARMM = frame.ENV2PPALARMM;
            retVal.ENV2STATUSFRAMETRIGGER = frame.ENV2STATUSFRAMETRIGGER;
            retVal.ENV2TWFTRIGGER = frame.ENV2TWFTRIGGER;

            retVal.ENV3MEASRATE = frame.ENV3MEASRATE;
            retVal.Env3NoSamples = SensorProtoConvertHelper.ConvertNumSamplesFromProto(frame.ENV3NUMSAMPLES);
            retVal.ENV3FMAX = SensorProtoConvertHelper.ConvertFmaxConfigEnv3FromProto(frame.FMAXCONFIG);
            retVal.ENV3TWFSAVERATE = frame.ENV3TWFSAVERATE;
            retVal.Env3HW = Convert.ToSingle(frame.ENV3PPHIGHTRH * 0.001);
            retVal.Env3HA = Convert.ToSingle(frame.ENV3PPHIGHHIGHTRH * 0.001);
            retVal.Env3LW = Convert.ToSingle(frame.ENV3PPLOWTRH * 0.001);
            retVal.Env3LA = Convert.ToSingle(frame.ENV3PPLOWLOWTRH * 0.001);
            retVal.ENV3PPALARMHYS = frame.ENV3PPALARMHYS;
            retVal.ENV3PPALARMN = frame.ENV3PPALARMN;
            retVal.ENV3PPALARMM = frame.ENV3PPALARMM;
            retVal.ENV3STATUSFRAMETRIGGER = frame.ENV3STATUSFRAMETRIGGER;
            retVal.ENV3TWFTRIGGER = frame.ENV3TWFTRIGGER;

            retVal.ENV4MEASRATE = frame.ENV4MEASRATE;
            retVal.ENV4NUMSAMPLES = SensorProtoConvertHelper.ConvertNumSamplesFromProto(frame.ENV4NUMSAMPLES);
            retVal.ENV4TWFSAVERATE = frame.ENV4TWFSAVERATE;
            retVal.Env4HW = Convert.ToSingle(frame.ENV4PPHIGHTRH * 0.001);
            retVal.Env4HA = Convert.ToSingle(frame.ENV4PPHIGHHIGHTRH * 0.001);
            retVal.Env4LW = Convert.ToSingle(frame.ENV4PPLOWTRH * 0.001);
            retVal.Env4LA = Convert.ToSingle(frame.ENV4PPLOWLOWTRH * 0.001);
            retVal.ENV4PPALARMHYS = frame.ENV4PPALARMHYS;
            retVal.ENV4PPALARMN = frame.ENV4PPALARMN;
            retVal.ENV4PPALARMM = frame.ENV4PPALARMM;
            retVal.ENV4STATUSFRAMETRIGGER = frame.ENV4STATUSFRAMETRIGGER;
            retVal.ENV4TWFTRIGGER = frame.ENV4TWFTRIGGER;

            retVal.TEMPMEASRATE = frame.TEMPMEASRATE;
            retVal.TempHW = SensorProtoConvertHelper.ConvertTemperatureThresholdFromProto(frame.TEMPHIGHTRH);
            retVal.TempHA = SensorProtoConvertHelper.ConvertTemperatureThresholdFromProto(frame.TEMPHIGHHIGHTRH);
            retVal.TempLW = SensorProtoConvertHelper.ConvertTemperatureThresholdFromProto(frame.TEMPLOWTRH);
            retVal.TempLA = SensorProtoConvertHelper.ConvertTemperatureThresholdFromProto(frame.TEMPLOWLOWTRH);
            retVal.TEMPALARMHYS = frame.TEMPALARMHYS;
            retVal.TEMPALARMN = frame.TEMPALARMN;
            retVal.TEMPALARMM = frame.TEMPALARMM;
            retVal.TEMPSTATUSFRAMETRIGGER = frame.TEMPSTATUSFRAMETRIGGER;
            retVal.TEMPTWFTRIGGER = frame.TEMPTWFTRIGGER;
            retVal.STATUSTXRATE = frame.STATUSTXRATE;
            retVal.STATUS2TXRATE = frame.STATUS2TXRATE;

            retVal.ACCMEASRATENOTNORMAL = frame.ACCMEASRATENOTNORMAL;
            retVal.VELMEASRATENOTNORMAL = frame.VELMEASRATENOTNORMAL;
            retVal.ENV1MEASRATENOTNORMAL = frame.ENV1MEASRATENOTNORMAL;
            retVal.ENV2MEASRATENOTNORMAL = frame.ENV2MEASRATENOTNORMAL;
            retVal.ENV3MEASRATENOTNORMAL = frame.ENV3MEASRATENOTNORMAL;
            retVal.ENV4MEASRATENOTNORMAL = frame.ENV4MEASRATENOTNORMAL;
            retVal.TEMPMEASRATENOTNORMAL = frame.TEMPMEASRATENOTNORMAL;
            retVal.StillAliveHeartbeat = frame.STILLALIVEHEARTBEATTIME;
            retVal.FirmwareUpdateTimeout = frame.FWUPDATETIMEOUT;

            return retVal;
        }

        /// <summary>
        /// Computes the CRC over a freshly built V1 frame from the current properties, seeded with
        /// UInt32.MaxValue.
        /// </summary>
        public UInt32 CalculateCRC32() 
        {
            uint retVal = 0;
            // The result depends on every field written by WriteToFrame, so any property change
            // alters the CRC.
            Phase1.Configuration c = this.WriteToFrame();

            switch (c.VersionCase)
            {
                // Only the V1 variant is hashed; any other case leaves the result at 0.
                case Phase1.Configuration.VersionOneofCase.ConfigurationV1:
                    retVal = NGCRC32.calcCrc_ConfigurationV1(c.ConfigurationV1, Uint32.MaxValue);
                    break;
            }

            return retVal;
        }

        #endregion
    }
}
