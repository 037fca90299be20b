/*
 * Builds populated sample instances of the gateway and sensor message types, route hierarchies and
 * configuration protobufs, filling most fields from random draws and fixed literals so callers get
 * ready-made messages without setting each field. Every random integer goes through GetRandomInt,
 * which guards one shared Random with a lock, while the double, byte, long, string and enum
 * helpers each create their own Random per call. Waveform payloads come from
 * GenerateIMxOneDataStream, which builds a sine of 16-bit samples and packs them with
 * ConvertDatastreamToBytes; ConvertDatastreamFromBytes reads such bytes back. The route methods
 * change the NGRoute passed in by appending children, so calling one twice on the same route adds
 * a second set.
 */
using static CM.Core.Enums;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using NextGenerationDataService;
using static NextGenerationDataService.NGEnums;
using Phase1;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NextGenerationDataService.Utils
{
    /// <summary>
    /// Must stay a static, non-generic, top-level class because it declares the TruncateDateTime
    /// extension method; its only state is the getrandom field.
    /// </summary>
    public static class MessageGenerator
    {
        /// <summary>
        /// Reports a single overall type. The value and alarm status go only to the slot that
        /// matches Type; every other overall slot gets 0 and every other alarm slot gets eUnknown,
        /// while the Temperature alarm always carries AlarmStatus. For Type = VelocityOverallRMS
        /// and OverallValue = 2.5, VelRMSValue is 2.5 and the acceleration and all four envelope
        /// value fields are 0.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGSensorStatus GetSensorStatusMessage(IMxOneOverallTypes Type, CM_AlarmStatus AlarmStatus, float OverallValue, int TempValue)
        {
            var m = new NextGenerationDataService.Gateway.NGSensorStatus();
            m.MessageVersion = 1;
            // GetRandomInt excludes its upper bound, so the trigger source is cast from 0 to 8 and
            // the self-diagnostic below from 0 to 6; the casts do not check that these are defined
            // enum members.
            m.RFFrameTriggerSource = (IMxOneSensorRFFrameTriggerSource)GetRandomInt(0, 9);
            m.SelfDiagnostic = new IMxOneSelfDiagnostic[] { (IMxOneSelfDiagnostic)GetRandomInt(0, 7) };
            m.AlarmState = new Dictionary<IMxOneAlarmState, CM_AlarmStatus>() {
                { IMxOneAlarmState .AccelerationPP, Type == IMxOneOverallTypes.AccelerationOverallPP ?AlarmStatus:CM_AlarmStatus.eUnknown},
                { IMxOneAlarmState.VelocityRMS, Type == IMxOneOverallTypes.VelocityOverallRMS ?AlarmStatus:CM_AlarmStatus.eUnknown},
                { IMxOneAlarmState.ENV1PP, Type == IMxOneOverallTypes.Envelope1OverallPP?AlarmStatus:CM_AlarmStatus.eUnknown},
                { IMxOneAlarmState.ENV2PP, Type == IMxOneOverallTypes.Envelope2OverallPP?AlarmStatus:CM_AlarmStatus.eUnknown},
                { IMxOneAlarmState.ENV3PP, Type == IMxOneOverallTypes.Envelope3OverallPP?AlarmStatus:CM_AlarmStatus.eUnknown},
                { IMxOneAlarmState.ENV4, Type == IMxOneOverallTypes.Envelope4OverallPP?AlarmStatus:CM_AlarmStatus.eUnknown},
                { IMxOneAlarmState.Temperature, AlarmStatus},
            };
            m.TemperatureC = TempValue;
            // Battery level falls in 0 to 99 and the link metric below in 0 to 49, again because
            // the upper bound is exclusive.
            m.BatteryLevel = (uint)GetRandomInt(0, 100);
            m.ParentAddress = "8887:1514:100a:3b45";
            m.ParentLinkMetric = (uint)GetRandomInt(0, 50);
            // Lists only the one Type, which matches the single value field that the assignments
            // below can make nonzero.
            m.StatusFrameContent = new IMxOneOverallTypes[] { Type };
            m.VibAccPPValue = Type == IMxOneOverallTypes.AccelerationOverallPP ? OverallValue : 0;
            m.VelRMSValue = Type == IMxOneOverallTypes.VelocityOverallRMS ? OverallValue : 0;
            m.Env1PPValue = Type == IMxOneOverallTypes.Envelope1OverallPP ? OverallValue : 0;
            m.Env2PPValue = Type == IMxOneOverallTypes.Envelope2OverallPP ? OverallValue : 0;
            m.Env3PPValue = Type == IMxOneOverallTypes.Envelope3OverallPP ? OverallValue : 0;
            m.Env4PPValue = Type == IMxOneOverallTypes.Envelope4OverallPP ? OverallValue : 0;
            m.Timestamp = DateTime.UtcNow;
            m.IPAddress = "10.0.0.1";
            return m;
        }
        /// <summary>
        /// Identity fields come from the arguments, with VirtualID cast to uint; versions, device
        /// type, node type, CRC and temperature bounds are random. The hardware version has a major
        /// of 0 to 14 and a minor of 0, the firmware major and minor are each 0 to 14, and both
        /// temperatures fall in 0 to 254.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGSensorStatus2 GetSensorStatus2Message(int VirtualID, string SensorIdentifier)
        {
            return new Gateway.NGSensorStatus2()
            {
                VirtualID = (uint)VirtualID,
                SensorHardwareID = SensorIdentifier,
                HardwareVersion = new System.Version(GetRandomInt(0, 15), 0),
                FirmwareVersion = new System.Version(GetRandomInt(0, 15), GetRandomInt(0, 15)),
                DeviceType = (IMxOneDeviceType)GetRandomInt(0, 1),
                Timestamp = DateTime.UtcNow,
                NodeType = (NodeType)GetRandomInt(0, 2),
                ConfigurationCRC = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                TemperatureMAX = (uint)GetRandomInt(0, 255),
                TemperatureMIN = (uint)GetRandomInt(0, 255),
                MessageVersion = 1,
            };

        }
        /// <summary>
        /// Every field comes from its own draw or a literal: count and source 1 to 9, type 1000 to
        /// 1007, subtype 0 to 4, the two value fields fixed at 3 and 4, and the current UTC time.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGGatewayEventLog GetGatewayEvent(int GatewayEvent, int GatewaySubEvent)
        {
            return new Gateway.NGGatewayEventLog()
            {
                EventCount = GetRandomInt(1, 10),
                EventSource = (ulong)GetRandomInt(1, 10),
                EventType = (uint)GetRandomInt(1000, 1008),
                EventSubtype = (uint)GetRandomInt(0, 5),
                EventTimestamp = DateTime.UtcNow,
                EventValue1 = 3,
                EventValue2 = 4,
            };

        }
        /// <summary>
        /// Returns a data-stream message tagged with StreamType. demodata selects a fixed recorded
        /// payload; otherwise the payload is a generated sine of AmplitudeInG at Frequency.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGSensorDataStream GetSensorDataStream(string SensorIdentifier, IMxOneStreamType StreamType, float AmplitudeInG, int Frequency, int AddNoise = 0, bool demodata = false)
        {
            if (demodata)
            {
                //DataStreamBase64 is a DataStream that BE is expecting to decode and handle to create waveform prosess example
                string DataStreamBase64 = "/f8BABYAGAAzABAAz//O/9//yv/m//H/BgAYAAAA4//w/9P/3v8PAAcAuP/A/wQARgBcAFIAQAAOANz/5//6/8r/1P8HABYAAwDZ/7z/7f/s/8j/r//H/9D/9//x/+r/FABiAGoACwCY/5P/zP/2/wAA8/8RAFQAlQB5ADwA//8AADQALwD9/ykATABFAEgAaQBhAEAAFgApAE8AKgASABAAEwAlAD4APgATAK3/f/+1/8z/p/+u/6j/v//y/wsA3/+1/47/dv9z/3z/p//H/8z/1f/+/w0AGgDy/8b/yP/R/7P/4v8CAB8AKwAPAPX/BgDx/wMAPwAmAPf/IgBXAGwAfgCHAIEAPAAYADsAMQDo/wEAJwAoABkA///z/xoA7f+z/7P/y//M/9r/zP/R/wgANAAZALP/V/9m/7X/yv/A/7L/zv8KAEkALQDq/5v/qP/i/9r/r//S/+//CQArADcAKAD//9D/+P8jAPz/AAAUACEANgBdAF8AMwDW/9b/IAAuAAcAGAAYADMAbgB4AFkAOAD7/+P//P8AABQAHwApAEcAYwBMAEwAIgDl/8v/wP/M/wAA8v8HABEA4f++/8T/y//v//3/sP+G/7j/4v/f/+j//P8GAKz/iv+v/5f/Vf+N/7T/vf+v/6X/r//H/6D/fv+Y/7j/yP/k/9//8P8=";
                // Convert.FromBase64String throws FormatException if the literal is edited into
                // invalid Base64.
                var datastream = Convert.FromBase64String(DataStreamBase64);
                var dst = new Gateway.NGSensorDataStream()
                {
                    MessageVersion = 1,
                    DataStream = datastream,
                    Timestamp = DateTime.UtcNow,
                    DataStreamType = StreamType
                };
                return dst;
            }
            // The synthetic path fixes 100 lines, fMax 1000, no noise and no harmonics, which
            // gives 257 samples of two bytes each, 514 bytes in all.
            var dst2 = new Gateway.NGSensorDataStream()
            {
                MessageVersion = 1,
                DataStream = GenerateIMxOneDataStream(StreamType, AmplitudeInG, Frequency, 100, 1000, 0, 0),
                Timestamp = DateTime.UtcNow,
                DataStreamType = StreamType
            };
            return dst2;
        }
        /// <summary>
        /// Only the three arguments are set by the caller. noSamples is reused for all six
        /// sample-count fields, and accFmax and env3Fmax fill their own Fmax fields. Threshold
        /// floats come from GetRandomDouble with upper bounds of 131, 1638 and 65.5 by channel
        /// group, temperature thresholds from GetRandomInt(-50, int.MaxValue), and every rate,
        /// hysteresis, trigger and count field from the full int range cast to uint.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGSensorConfiguration GetSensorConfiguration(CM_FFTFrequencyRange accFmax, CM_FFTFrequencyRange env3Fmax, CM_NoSamples noSamples)
        {
            // Casting a negative int to uint in the default unchecked context reinterprets its
            // bits, so full-range draws land anywhere in the uint range except its top value; the
            // same pattern recurs across this file.
            return new Gateway.NGSensorConfiguration()
            {
                MessageVersion = 1,
                AccNoSamples = noSamples,
                AccFMax = accFmax,
                ACCTWFSAVERATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                AccHW = (float)GetRandomDouble(0, 131),
                AccHA = (float)GetRandomDouble(0, 131),
                AccLW = (float)GetRandomDouble(0, 131),
                AccLA = (float)GetRandomDouble(0, 131),
                ACCPPALARMHYS = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ACCPPALARMN = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ACCPPALARMM = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ACCPPSTATUSFRAMETRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ACCPPTWFTRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                VELMEASRATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                VelNoSamples = noSamples,
                VELTWFSAVERATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                VelHW = (float)GetRandomDouble(0, 1638),
                VelHA = (float)GetRandomDouble(0, 1638),
                VelLW = (float)GetRandomDouble(0, 1638),
                VelLA = (float)GetRandomDouble(0, 1638),
                VELRMSALARMHYS = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                VELRMSALARMN = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                VELRMSALARMM = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                VELRMSSTATUSFRAMETRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                VELRMSTWFTRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV1MEASRATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV1NUMSAMPLES = noSamples,
                ENV1TWFSAVERATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                Env1HW = (float)GetRandomDouble(0, 65.5),
                Env1HA = (float)GetRandomDouble(0, 65.5),
                Env1LW = (float)GetRandomDouble(0, 65.5),
                Env1LA = (float)GetRandomDouble(0, 65.5),
                ENV1PPALARMHYS = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV1PPALARMN = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV1PPALARMM = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV1STATUSFRAMETRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV1TWFTRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV2MEASRATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV2NUMSAMPLES = noSamples,
                ENV2TWFSAVERATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                Env2HW = (float)GetRandomDouble(0, 65.5),
                Env2HA = (float)GetRandomDouble(0, 65.5),
                Env2LW = (float)GetRandomDouble(0, 65.5),
                Env2LA = (float)GetRandomDouble(0, 65.5),
                ENV2PPALARMHYS = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV2PPALARMN = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV2PPALARMM = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV2STATUSFRAMETRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV2TWFTRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV3MEASRATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                Env3NoSamples = noSamples,
                ENV3FMAX = env3Fmax,
                ENV3TWFSAVERATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                Env3HW = (float)GetRandomDouble(0, 65.5),
                Env3HA = (float)GetRandomDouble(0, 65.5),
                Env3LW = (float)GetRandomDouble(0, 65.5),
                Env3LA = (float)GetRandomDouble(0, 65.5),
                ENV3PPALARMHYS = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV3PPALARMN = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV3PPALARMM = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV3STATUSFRAMETRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV3TWFTRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV4MEASRATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV4NUMSAMPLES = noSamples,
                ENV4TWFSAVERATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                Env4HW = (float)GetRandomDouble(0, 65.5),
                Env4HA = (float)GetRandomDouble(0, 65.5),
                Env4LW = (float)GetRandomDouble(0, 65.5),
                Env4LA = (float)GetRandomDouble(0, 65.5),
                ENV4PPALARMHYS = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV4PPALARMN = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV4PPALARMM = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV4STATUSFRAMETRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV4TWFTRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                TEMPMEASRATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                TempHW = GetRandomInt(-50, int.MaxValue),
                TempHA = GetRandomInt(-50, int.MaxValue),
                TempLW = GetRandomInt(-50, int.MaxValue),
                TempLA = GetRandomInt(-50, int.MaxValue),
                TEMPALARMHYS = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                TEMPALARMN = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                TEMPALARMM = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                TEMPSTATUSFRAMETRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                TEMPTWFTRIGGER = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                STATUSTXRATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                STATUS2TXRATE = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ACCMEASRATENOTNORMAL = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                VELMEASRATENOTNORMAL = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV1MEASRATENOTNORMAL = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV2MEASRATENOTNORMAL = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV3MEASRATENOTNORMAL = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                ENV4MEASRATENOTNORMAL = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                TEMPMEASRATENOTNORMAL = (uint)GetRandomInt(int.MinValue, int.MaxValue)
            };
        }
        /// <summary>
        /// Wraps one Configuration2V1 that has random identifiers and CRC, the UTF-8 bytes of fresh
        /// Guid strings as key and user id, and a fixed location string. The node type goes through
        /// SensorProtoConvertHelper. TIMESTAMP uses local time rather than UTC, truncated to whole
        /// seconds by CM.Core.Utils.TruncateDateTime before it is converted to epoch seconds.
        /// </summary>
        public static Configuration2 CreateConfig2()
        {
            return new Configuration2()
            {
                Configuration2V1 = new Configuration2V1()
                {
                    VIRTUALID = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                    CONFIGURATION2CRC = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                    MESHPANID = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                    MESHENCRYPTIONKEY = ByteString.CopyFromUtf8(Guid.NewGuid().ToString()),
                    NODETYPE = SensorProtoConvertHelper.ConvertNodeTypeToProto((NodeType)GetRandomInt(0, 2)),
                    LOCATIONSTRING = ByteString.CopyFromUtf8("Test LocationString"),
                    USERID = ByteString.CopyFromUtf8(Guid.NewGuid().ToString()),
                    TIMESTAMP = SensorProtoConvertHelper.ConvertTimestampToEpocSeconds(CM.Core.Utils.TruncateDateTime(DateTime.Now, TimeSpan.FromSeconds(1)))
                }
            };
        }
        /// <summary>
        /// Builds two functional-location entries and one sensor-measurement entry that asks for
        /// acceleration, velocity and envelope-1 waveforms. Rates and timeouts use GetRandomInt(0,
        /// int.MaxValue), so after the uint cast they stay below int.MaxValue, while the
        /// functional-location IDs of the two entries are drawn from the full int range.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGGatewayConfiguration GetGatewayConfiguration()
        {
            return new Gateway.NGGatewayConfiguration()
            {
                GatewayConfigurationCRC = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                NTPAddress1 = "192.168.0.123",
                NTPAddress2 = "192.168.0.124",
                NTPAddress3 = "192.168.0.125",
                NTPAddress4 = "192.168.0.126",
                NTPReportTimeout = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                NTPReportAdj = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                NGFunctionalLocationConfigurations = new List<Gateway.NGFunctionalLocationConfiguration>()
                {
                    new Gateway.NGFunctionalLocationConfiguration()
                    {
                        FunctionalLocationConfigID = (uint)GetRandomInt(int.MinValue,int.MaxValue),
                        MeasRateAlarm = (uint)GetRandomInt(0,int.MaxValue),
                        MeasRateNoAlarm = (uint)GetRandomInt(0,int.MaxValue),
                        TwfRateAlarm = (uint)GetRandomInt(0,int.MaxValue),
                        TwfRateNoAlarm = (uint)GetRandomInt(0,int.MaxValue),
                    },
                    new Gateway.NGFunctionalLocationConfiguration()
                    {
                        FunctionalLocationConfigID = (uint)GetRandomInt(int.MinValue,int.MaxValue),
                        MeasRateAlarm = (uint)GetRandomInt(0,int.MaxValue),
                        MeasRateNoAlarm = (uint)GetRandomInt(0,int.MaxValue),
                        TwfRateAlarm = (uint)GetRandomInt(0,int.MaxValue),
                        TwfRateNoAlarm = (uint)GetRandomInt(0,int.MaxValue),
                    }
                },
                NGSensorMeasurementConfigurations = new List<Gateway.NGSensorMeasurementConfiguration>()
                {
                    new Gateway.NGSensorMeasurementConfiguration()
                    {
                        // SensorVirtualID stays an int, drawn from 0 to int.MaxValue − 1, unlike
                        // the uint-cast fields around it.
                        SensorVirtualID = GetRandomInt(0,int.MaxValue),
                        SensorHWID = "E5:FB:68:96:78:FC",
                        FunctionalLocationConfigID = (uint)GetRandomInt(0,int.MaxValue),
                        MeasurementTypes = new List<IMxOneStreamType>()
                        {
                                IMxOneStreamType.AccelerationTWF,IMxOneStreamType.VelocityTWF,IMxOneStreamType.Envelope1TWF
                        },
                        SensorMissingTimeout = (uint)GetRandomInt(0,int.MaxValue),
                        SensorStatus2RequestRate = (uint)GetRandomInt(0,int.MaxValue)
                    }
                }
            };

        }
        /// <summary>
        /// Firmware 10.1, hardware 10 and status 0 are fixed, while IDs, CRCs, temperature, link
        /// states and signal strengths are random. GatewayHardwareID formats a non-negative int
        /// with X12, which gives twelve upper-case hex digits padded on the left with zeros; 255
        /// becomes 0000000000FF. MobileServiceType is 2 or 3 and ConnectionType is 0 or 1.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGGatewayStatus GetGatewayStatus()
        {
            return new NextGenerationDataService.Gateway.NGGatewayStatus()
            {
                VirtualID = GetRandomInt(0, int.MaxValue),
                Timestamp = DateTime.UtcNow,
                ConfigurationCRC = (uint)GetRandomInt(0, int.MaxValue),
                Configuration2CRC = (uint)GetRandomInt(0, int.MaxValue),
                FirmwareVersion = new Version(10, 1),
                HardwareVersion = 10,
                GatewayHardwareID = GetRandomInt(0, int.MaxValue).ToString("X12"),
                GatewayStatus = 0,
                InternalTemperature = GetRandomInt(int.MinValue, int.MaxValue),
                NGBackendStatus = new Gateway.NGBackendStatus()
                {
                    ConnectionStatus = (NextGenerationDataService.Gateway.ConnectionStatus)GetRandomInt(0, 1)
                },
                NGMeshStatus = new Gateway.NGMeshStatus()
                {
                    RootNodeIPv6Address = "3cf6:843f:5727:f1cc:e74d:2c42:2e69:9559",
                },
                NGNetworkStatus = new Gateway.NGNetworkStatus()
                {
                    IPAddress = "203.0.113.40",
                    ConnectionType = (NetworkType)GetRandomInt(0, 2),
                    DefaultGateway = "203.0.113.1",
                    PrimaryDNS = "203.0.113.53",
                    SecondaryDNS = "0.0.0.0",
                    SubnetMask = "255.255.255.0",
                    WiredConnectionStatus = (NextGenerationDataService.Gateway.ConnectionStatus)GetRandomInt(0, 1),
                    MobileLinkConnectionStatus = (NextGenerationDataService.Gateway.ConnectionStatus)GetRandomInt(0, 1),
                    WifiConnectionStatus = (NextGenerationDataService.Gateway.ConnectionStatus)GetRandomInt(0, 1),
                    WifiConnectionMode = (uint)GetRandomInt(int.MinValue, int.MaxValue),
                    MobileServiceType = (MobileServiceType)GetRandomInt(2, 4),
                    MobileRSSI = GetRandomInt(int.MinValue, int.MaxValue),
                    WifiRSSI = GetRandomInt(int.MinValue, int.MaxValue),
                    WifiSSID = "TESTSSID",
                    MobileOperator = "TESTOPERATOR",
                    MobileStatus = "StatusOK"
                }
            };
        }

        /// <summary>
        /// DATA holds 1 to 122 879 random bytes from GetRandomByteArray. UID is a non-negative long
        /// from GetRandomLong reinterpreted as ulong, so it stays below long.MaxValue.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGGatewayFileData GetGatewayFileData(uint id)
        {
            return new Gateway.NGGatewayFileData()
            {
                FRAGMENT_ID = id,
                DATA = GetRandomByteArray(1, 122880),
                UID = (ulong)GetRandomLong(0, long.MaxValue)
            };
        }

        /// <summary>
        /// The id argument becomes NUMBER_OF_FRAGMENTS, not an identifier. The UID is drawn fresh,
        /// so it matches no other message's UID unless the caller copies it across.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGGatewayFileMetaData GetGatewayFileMetaData(uint id, string metaData)
        {
            return new Gateway.NGGatewayFileMetaData()
            {
                META_DATA = metaData,
                NUMBER_OF_FRAGMENTS = id,
                UID = (ulong)GetRandomLong(0, long.MaxValue)
            };
        }

        /// <summary>
        /// Same as the overload above, but the fragment count is a random non-negative int.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGGatewayFileMetaData GetGatewayFileMetaData(string metaData)
        {
            return new Gateway.NGGatewayFileMetaData()
            {
                META_DATA = metaData,
                NUMBER_OF_FRAGMENTS = (uint)GetRandomInt(0, int.MaxValue),
                UID = (ulong)GetRandomLong(0, long.MaxValue)
            };
        }
        /// <summary>
        /// FileName is the UTC time as DateTime.ToString renders it in the current culture,
        /// followed by .zip, so its format and characters change with culture. FileSize is a random
        /// non-negative int written as a decimal string.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGGatewayLogMetaData GetGatewayLogFileMetaData()
        {
            return new Gateway.NGGatewayLogMetaData()
            {
                FileName = DateTime.UtcNow.ToString() + ".zip",
                FileSize = string.Format("{0}",GetRandomInt(0, int.MaxValue)),
            };
        }

        /// <summary>
        /// Echoes the caller's uid and fragment number, so a request can address one fragment of a
        /// transfer whose UID the caller already holds.
        /// </summary>
        public static Gateway.NGGatewayFileRequest GetGatewayFileRequest(uint fragmentNr, ulong uid)
        {
            return new Gateway.NGGatewayFileRequest()
            {
                UID = uid,
                FRAGMENT_ID = fragmentNr
            };
        }

        /// <summary>
        /// Carries only the uid, which marks which transfer is finished.
        /// </summary>
        public static NextGenerationDataService.Gateway.NGGatewayFileFinished GetGatewayFileFinished(ulong uid)
        {
            return new Gateway.NGGatewayFileFinished()
            {
                UID = uid
            };
        }

        /// <summary>
        /// Shared generator for GetRandomInt. System.Random is not thread-safe, so every use of it
        /// sits inside lock(getrandom).
        /// </summary>
        static readonly Random getrandom = new Random();

        /// <summary>
        /// Picks uniformly among the values that Enum.GetValues lists for T, with a new Random for
        /// each call. A T that is not an enum makes GetValues throw ArgumentException.
        /// </summary>
        public static T RandomEnumValue<T>()
        {
            var v = System.Enum.GetValues(typeof(T));

            return (T)v.GetValue(new Random().Next(v.Length));
        }
        /// <summary>
        /// min and max are positions in the Enum.GetValues array, not enum values, and max is
        /// exclusive; a max past the number of values can make GetValue throw.
        /// </summary>
        public static T RandomEnumValue<T>(int min, int max)
        {
            var v = System.Enum.GetValues(typeof(T));

            return (T)v.GetValue(new Random().Next(min, max));
        }
        /// <summary>
        /// Removes the remainder of Ticks modulo the span, rounding down to a multiple of timeSpan
        /// counted from DateTime.MinValue; with one second, 12:00:05.750 becomes 12:00:05.000. A
        /// zero span returns the input unchanged, which avoids a modulo by zero, and AddTicks keeps
        /// the Kind.
        /// </summary>
        public static DateTime TruncateDateTime(this DateTime dateTime, TimeSpan timeSpan)
        {
            if (timeSpan == TimeSpan.Zero) return dateTime;
            return dateTime.AddTicks(-(dateTime.Ticks % timeSpan.Ticks));
        }
        /// <summary>
        /// Min is inclusive and Max exclusive, as in Random.Next. Equal bounds return Min, and a
        /// Max below Min throws ArgumentOutOfRangeException. The lock serializes concurrent callers
        /// on the shared instance.
        /// </summary>
        internal static int GetRandomInt(int Min, int Max)
        {
            lock (getrandom)
            {
                return getrandom.Next(Min, Max);
            }
        }
        /// <summary>
        /// Draws uniformly over half the range, rounds to decimalPlaces and doubles the result, so
        /// every result is a multiple of twice the rounding step. With Min 0, Max 131 and a draw of
        /// 0.4: 0.4 × 65.5 = 26.2, which rounds to 26.2 and doubles to 52.4. With one decimal place
        /// every result is an even tenth between Min and Max.
        /// </summary>
        internal static double GetRandomDouble(double Min, double Max, int decimalPlaces = 1)
        {
            return (Math.Round((new Random().NextDouble() * ((Max / 2) - (Min / 2)) + (Min / 2)), decimalPlaces)) * 2;
        }
        /// <summary>
        /// The length comes from GetRandomInt(min, max), so max is exclusive and a min of 0 can
        /// give an empty array. The contents come from a separate new Random.
        /// </summary>
        internal static byte[] GetRandomByteArray(int min, int max)
        {
            var rnd = new Random();
            var ba = new byte[GetRandomInt(min, max)];
            rnd.NextBytes(ba);
            return ba;
        }
        /// <summary>
        /// Reads eight random bytes as an Int64, reduces it modulo the span max − min and takes the
        /// absolute value before adding min, which gives a result from min to max − 1. With min 0
        /// and max 10, a raw value of −23 has remainder −3 and returns 3. With min 0 the
        /// remainder's magnitude stays below max, so Math.Abs cannot overflow.
        /// </summary>
        internal static long GetRandomLong(long min, long max)
        {
            var rnd = new Random();

            var buf = new byte[8];
            rnd.NextBytes(buf);
            var longRand = Math.Abs(BitConverter.ToInt64(buf, 0) % (max - min)) + min;

            return longRand;
        }
        /// <summary>
        /// Builds size characters, each drawn on its own from the 26 upper-case letters and 10
        /// digits. A size of 0 gives an empty string, and a negative size makes Enumerable.Repeat
        /// throw.
        /// </summary>
        public static string GenerateLongString(int size)
        {
            Random Generator = new Random();
            return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", size)
              .Select(s => s[Generator.Next(s.Length)]).ToArray());
        }

        /// <summary>
        /// Parses each pair of hex digits as one byte, in either case, so 0A1F becomes 0x0A, 0x1F.
        /// An odd length makes the final Substring throw, and non-hex characters make
        /// Convert.ToByte throw FormatException.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }

        /// <summary>
        /// BitConverter.ToString gives 0A-1F; removing the dashes gives 0A1F, the form
        /// StringToByteArray reads back.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            return BitConverter.ToString(ba).Replace("-", "");
        }

        /// <summary>
        /// Reads consecutive byte pairs as Int16 in the platform byte order that BitConverter uses,
        /// so on little-endian hardware the bytes 01 00 give 1 and FF FF give −1. The input length
        /// must be even, because an odd trailing byte makes ToInt16 throw.
        /// </summary>
        internal static short[] ConvertDatastreamFromBytes(byte[] v)
        {
            var datastream = new short[v.Length / 2];
            int j = 0;
            for (int i = 0; i < v.Length; i += 2)
            {
                datastream[j] = BitConverter.ToInt16(v, i);
                j++;
            }
            return datastream;
        }

        /// <summary>
        /// Inverse of ConvertDatastreamFromBytes. Each short becomes two bytes in BitConverter
        /// order at consecutive positions, so the output is exactly twice the input length; on
        /// little-endian hardware 1 becomes 01 00 and −1 becomes FF FF.
        /// </summary>
        internal static byte[] ConvertDatastreamToBytes(short[] dataStream)
        {
            byte[] bArray = new byte[dataStream.Length * 2];
            var position = 0;
            for (int i = 0; i < dataStream.Length; i++)
            {
                byte[] bytes = BitConverter.GetBytes(dataStream[i]);
                for (int x = 0; x < bytes.Length; x++)
                {
                    bArray[position] = bytes[x];
                    position++;
                }
            }
            return bArray;
        }
        /// <summary>
        /// Same layout for unsigned samples. ConvertDatastreamFromBytes reads values above 32 767
        /// back as negative, so 65 535 returns as −1.
        /// </summary>
        internal static byte[] ConvertDatastreamToBytes(ushort[] dataStream)
        {
            byte[] bArray = new byte[dataStream.Length * 2];
            var position = 0;
            for (int i = 0; i < dataStream.Length; i++)
            {
                byte[] bytes = BitConverter.GetBytes(dataStream[i]);
                for (int x = 0; x < bytes.Length; x++)
                {
                    bArray[position] = bytes[x];
                    position++;
                }
            }
            return bArray;
        }
        #region Routeing


        /// <summary>
        /// Appends five relay nodes with indices 0 to 4. Each has a GatewayID equal to its index, a
        /// matching SensorUID and Name, and its own CreateConfig2 result; entries already in the
        /// list are kept.
        /// </summary>
        public static void PopulateRouteRelayNodes(NGRoute expectedMessage)
        {
            for (int i = 0; i < 5; i++)
            {
                expectedMessage.RelayNodes.Add(new NGSensorLocation(expectedMessage, i, "RELAYNODE" + i)
                {
                    GatewayID = i,
                    SensorUID = "RELAYNODE" + i,
                    Name = "RELAYNODE" + i,
                    TypeOfSensor = NodeType.RelayNode,
                    Config2 = CreateConfig2()
                });
            }
        }

        /// <summary>
        /// Appends five gateways. Each gets a GatewayConfiguration2 with VirtualID equal to its
        /// index, a fixed CRC and name, a UTC timestamp truncated to whole seconds by this class's
        /// TruncateDateTime, and newly built mesh, backend, broker and network sub-configurations.
        /// </summary>
        public static void PopulateRouteGateways(NGRoute expectedMessage)
        {
            for (int i = 0; i < 5; i++)
            {
                var conf2 = new Gatewayconfiguration2.GatewayConfiguration2()
                {
                    VIRTUALID = (uint)i,
                    GATEWAYCONFIGURATION2CRC32 = 1234,
                    GATEWAYNAME = "GWMock",
                    LOCATIONSTRING = "LocationStringMock",
                    TIMESTAMP = SensorProtoConvertHelper.ConvertTimestampToEpocSeconds(DateTime.UtcNow.TruncateDateTime(TimeSpan.FromSeconds(1))),
                    USERID = ByteString.CopyFromUtf8(Guid.NewGuid().ToString()),
                    MeshConfiguration = GetMeshConfiguration(),
                    BackendConfiguration = GetBackendConfiguration(),
                    MQTTBrokerConfiguration = GetMqttBrokerConfig(),
                    NetworkConfiguration = GetNetworkConfig()
                };

                // GatewayUID and the display name share the index, so gateway i is IDENTIFIERi and
                // GWi.
                expectedMessage.Gateways.Add(new NGGateway(expectedMessage, i, "GW" + i)
                {
                    GatewayUID = "IDENTIFIER" + i,
                    CommissioningDateTime = DateTime.UtcNow,
                    Config2 = conf2
                });
            }
        }

        /// <summary>
        /// Builds the tree depth first: five functional locations with three assets each and five
        /// sensor locations per asset, so one call adds 5 × 3 × 5 = 75 sensor locations. Each child
        /// is constructed with its parent, an index and a name, then added to that parent's list.
        /// </summary>
        public static void PopulateRouteHierarchy(NGRoute route)
        {
            for (int i = 0; i < 5; i++)
            {
                var FuncLoc = new NGFunctionalLocation(route, i, "FL" + i);
                for (int j = 0; j < 3; j++)
                {
                    var asset = new NGAsset(FuncLoc, j, "Asset" + j);

                    // Each asset gets its own five sensor locations with indices starting again at
                    // 0, so names such as Sensor0 repeat across assets.
                    asset.SensorLocations.AddRange(GetRouteSensorLocations(asset));

                    FuncLoc.Assets.Add(asset);
                }

                route.FunctionalLocations.Add(FuncLoc);
            }
        }

        /// <summary>
        /// Returns a list, built in full before it is returned, of five sensor locations under
        /// asset. Each has a GatewayID equal to its index, a SensorUID of MACADDRESS followed by
        /// the index, and a fresh CreateConfig2.
        /// </summary>
        internal static IEnumerable<NGSensorLocation> GetRouteSensorLocations(NGAsset asset)
        {
            List<NGSensorLocation> sensorLocations = new List<NGSensorLocation>();
            for (int i = 0; i < 5; i++)
            {
                sensorLocations.Add(new NGSensorLocation(asset, i, "Sensor" + i)
                {
                    GatewayID = i,
                    SensorUID = "MACADDRESS" + i,
                    TypeOfSensor = (NodeType)GetRandomInt(0, 1),
                    Config2 = MessageGenerator.CreateConfig2()
                }
                );
            }
            return sensorLocations;

        }

        /// <summary>
        /// Fixed strings fill the addressing and naming fields. The Wi-Fi password, mobile password
        /// and PIN each go through SmartGatewayUtils.EncryptString under their own new Guid, and
        /// the four certificate and key fields are 0 to 999 random bytes passed through
        /// EncryptByte, each also with its own Guid. Connection type is 0 or 1, mobile service type
        /// 2 or 3, and authentication type 0 or 1.
        /// </summary>
        static Networkconfiguration.NetworkConfiguration GetNetworkConfig()
        {
            return new Networkconfiguration.NetworkConfiguration()
            {
                CONNECTIONTYPE = (uint)GetRandomInt(0, 2),
                IPADDRESS = "192.168.0.137",
                IPSUBNETMASK = "255.255.255.0",
                IPDEFAULTGATEWAY = "192.168.0.1",
                IPPRIMARYDNS = "192.168.0.1",
                IPSECONDARYDNS = "192.168.0.2",
                WIFISSID = "WifiSSID",
                WIFIPASSWORD = ByteString.CopyFromUtf8(NextGenerationDataService.Gateway.SmartGatewayUtils.EncryptString("WifiPassword", Guid.NewGuid())),
                COUNTRYCODE = "SE",
                MOBILEUSERNAME = "MobileUsername",
                MOBILEAPN = "APN",
                MOBILEPASSWORD = ByteString.CopyFromUtf8(NextGenerationDataService.Gateway.SmartGatewayUtils.EncryptString("MobilePassword", Guid.NewGuid())),
                MOBILESERVICETYPE = (Networkconfiguration.NetworkConfiguration.Types.ENUM_MOBILE_SERVICE_TYPE)GetRandomInt(2, 4),
                MOBILEPIN = ByteString.CopyFromUtf8(NextGenerationDataService.Gateway.SmartGatewayUtils.EncryptString("1234", Guid.NewGuid())),
                MOBILEAUTHTYPE = (Networkconfiguration.NetworkConfiguration.Types.ENUM_MOBILE_AUTH_TYPE)GetRandomInt(0, 2),
                IPADDRESSINGMETHOD = (Networkconfiguration.NetworkConfiguration.Types.ENUM_IP_ADDRESSING_METHOD)GetRandomInt(0, 1),
                WIFICLIENTCERTIFICATE = ByteString.CopyFrom(Gateway.SmartGatewayUtils.EncryptByte(GetRandomByteArray(0,1000),Guid.NewGuid())),
                WIFIPRIVATEKEY = ByteString.CopyFrom(Gateway.SmartGatewayUtils.EncryptByte(GetRandomByteArray(0, 1000), Guid.NewGuid())),
                WIFIPRIVATEKEYPASSPHRASE = ByteString.CopyFrom(Gateway.SmartGatewayUtils.EncryptByte(GetRandomByteArray(0, 1000), Guid.NewGuid())),
                WIFICACERTIFICATE = ByteString.CopyFrom(Gateway.SmartGatewayUtils.EncryptByte(GetRandomByteArray(0, 1000), Guid.NewGuid())),
                WIFIPRIVATEKEYPASSPHRASEFSID = Networkconfiguration.NetworkConfiguration.Types.ENUM_WIFI_PRIVATE_KEY_PASSPHRASE_FSID.On
            };
        }
        /// <summary>
        /// Only PASSWORD is set; every other broker field keeps its protobuf default.
        /// </summary>
        static Mqttbrokerconfiguration.MQTTBrokerConfiguration GetMqttBrokerConfig()
        {
            return new Mqttbrokerconfiguration.MQTTBrokerConfiguration()
            {
                PASSWORD = ByteString.CopyFromUtf8("password")
            };
        }
        /// <summary>
        /// Every field is a literal, so each call returns equal content.
        /// </summary>
        static Backendconfiguration.BackendConfiguration GetBackendConfiguration()
        {
            return new Backendconfiguration.BackendConfiguration()
            {
                PORT = 1883,
                ADDRESS1 = "localhost",
                TRUSTSTORE = null,
                PASSWORD = ByteString.CopyFromUtf8("PasswordTest"),
                USERNAME = "UsernameTest",
                PROXYPORT = 1234,
                PROXYADDRESS = "127.0.0.1"
            };
        }

        /// <summary>
        /// PANID is fixed, so every gateway that PopulateRouteGateways builds shares the same PAN
        /// id.
        /// </summary>
        static Meshconfiguration.MeshConfiguration GetMeshConfiguration()
        {
            return new Meshconfiguration.MeshConfiguration()
            {
                PANID = 54321,
                ENCRYPTIONKEY = ByteString.CopyFromUtf8(new Guid().ToString())
            };
        }


        #endregion
        #region IMxOne data generation

        /// <summary>
        /// Entry point for waveform bytes. Its parameters take frequency before fMax, while
        /// GenerateIMxOneSinus takes fMax before frequency, and this call passes them in the order
        /// that the callee expects.
        /// </summary>
        public static byte[] GenerateIMxOneDataStream(IMxOneStreamType streamType, float amplitudeInG, int frequency, int NumOfLines = 100, int fMax = 1000, int NoiseLevel = 0, int Harmonics = 0)
        {
            return GenerateIMxOneSinus(streamType, amplitudeInG, fMax, frequency, NumOfLines, NoiseLevel, Harmonics);
        }
        /// <summary>
        /// Builds numOfLines × 2.56 + 1 samples at a rate of fMax × 2.56, scales them by a
        /// multiplier that depends on the stream type, and adds the requested harmonics. With 100
        /// lines, fMax 1000, an acceleration amplitude of 1 and 100 Hz, this gives 257 samples, Fs
        /// 2560, a multiplier of 500 and a period of 2560 / 100 = 25.6 samples.
        /// </summary>
        internal static byte[] GenerateIMxOneSinus(IMxOneStreamType streamType, float amplitude, int fMax, int frequency, int numOfLines, int NoiseLevel, int Harmonics)
        {
            var NoLines = numOfLines * 2.56f + 1;
            var Fs = fMax * 2.56f;

            // The cast truncates the float count toward zero; 100 lines give exactly 257.
            var data = new short[(short)NoLines];

            float multiplier = 0;
            // Acceleration scales by 500 per unit of amplitude, velocity by 5 and the four
            // envelopes by 1000. Any other stream type leaves the multiplier at 0 and yields
            // all-zero samples.
            switch (streamType)
            {
                case IMxOneStreamType.AccelerationTWF:
                    multiplier = (amplitude * 1000) / 2;
                    break;
                case IMxOneStreamType.VelocityTWF:
                    multiplier = (amplitude * 1000) / 200;
                    break;
                case IMxOneStreamType.Envelope1TWF:
                case IMxOneStreamType.Envelope2TWF:
                case IMxOneStreamType.Envelope3TWF:
                case IMxOneStreamType.Envelope4TWF:
                    multiplier = (amplitude * 1000);
                    break;
            }
            int Fh = frequency;
            float AmplifierDecreaser = multiplier;
            // Pass y adds the sine at (y + 1) × frequency. The first pass uses the full
            // multiplier, and after each pass the amplitude is reset to multiplier / (2(y + 1)),
            // so with a multiplier of 500 the second, third and fourth harmonics get 250, 125 and
            // about 83.3.
            for (int y = 0; y <= Harmonics; y++)
            {
                Fh = (frequency * (y + 1));

                // Sample 0 is skipped and stays 0, matching sin(0). Each sample adds the sine at i
                // / (Fs / Fh) cycles plus noise from GetRandomInt(−NoiseLevel, NoiseLevel), which
                // spans −N to N − 1, is 0 when NoiseLevel is 0 and throws when NoiseLevel is
                // negative. The sum is cast to short before it is accumulated.
                for (int i = 1; i < data.Length; i++)
                {
                    data[i] += (short)(AmplifierDecreaser * System.Math.Sin((2 * System.Math.PI) * (double)i / ((double)Fs / (double)Fh)) + (GetRandomInt(-NoiseLevel, NoiseLevel)));
                }
                AmplifierDecreaser = multiplier / (2 * (y + 1));
            }
            // Packs the samples as two bytes each in BitConverter order, so 257 samples give 514
            // bytes.
            return ConvertDatastreamToBytes(data);
        }

        #endregion
    }
}
