/*
 * Decodes the sensor fields that follow the shared header, for the advert that AdvertHelper builds
 * for sub type V1. The byte at 0x0B gives the module state, and that state decides which later
 * fields mean anything. The virtual id and battery level are reported only in three states, and
 * the node type only in MIRA and MIRA_ANALYSIS, because the constants place several fields on the
 * same offsets. A second constructor builds a blank 24-byte sensor advert with its type bytes set.
 */
using System;

namespace XFormsNextGeneration.Models
{
    public class SensorAdvert : SensorAdvertBase
    {
        // constants for NG advertising structure
        // NB A value of FF at this location means not part of the S+H firmware release
        private const int SENSOR_MODULE_STATE = 0x0B;
        private const int SENSOR_MODULE_STATE_SIZE = 1;
        private const int RF_FRAME_TRIGGER_SRC = 0x0C;
        private const int RF_FRAME_TRIGGER_SRC_SIZE = 1;
        private const int SELF_DIAGNOSTIC = 0x0D;
        private const int SELF_DIAGNOSTIC_SIZE = 2;
        private const int VIRTUAL_ID = 0x0f;
        private const int VIRTUAL_ID_SIZE = 4;
        private const int BATTERY_LEVEL = 0x13;
        private const int BATTERY_LEVEL_SIZE = 1;
        private const int RESERVED_BLEON = 0x14;
        private const int RESERVED_BLEON_SIZE = 0x04;

        /// <summary>
        /// These offsets overlap the ones above (0x0C, 0x0D, 0x0F), so which reading applies
        /// depends on State.
        /// </summary>
        private const int NODE_TYPE = 0x0C;
        private const int NODE_TYPE_SIZE = 1;
        private const int PARENT_ADDRESS = 0x0D;
        private const int PARENT_ADDRESS_SIZE = 8;
        private const int PARENT_LINK_METRIC = 0x15;
        private const int PARENT_LINK_METRIC_SIZE = 2;

        private const int MQTT = 0x17;
        private const int MQTT_SIZE = 1;

        private const int TEMPERATURE = 0x0F;
        private const int TEMPERATURE_SIZE = 0x1;
        private const int ALARM_STATE = 0x10;                       // Int32 for byte array. Value at end of array
        private const int ALARM_STATE_SIZE = 0x04;
        
        private const int FLIGHT_MODE_PAYLOAD_SIZE = 6;
        private const int BASIC_ADVERT_SIZE = 0x18;                 // basic advert size is 24 bytes (0x18)
        private const int MIRA_ADVERT_SIZE = 0x18;                  // Based on MIRA advert frame documentation, NodeType == 0x00
        private const int BLE_ADVERT_SIZE = 0x14;                   // Based on BLE advert adovrt documentation, NodeType != 0x00

        private readonly Version _minFirmwareForBatteryLevel = new Version(3, 0);

        // Available BLE nodes
        public enum SensorDeviceType
        {
            RelayNode = 0x00,
            MeshNode = 0x01,
            LeafNode = 0x02
        }

        public enum MqttStateMachine
        {
            Init = 0x00,
            MIRA_Is_Connecting = 0x01,
            Not_Connected = 0x02,
            Connecting = 0x03,
            Mesh_Commissioning_Started = 0x04,
            Mesh_Commissioning_Waiting = 0x05,
            Mesh_Commissioning_Finished = 0x06,
            Mesh_Configured = 0x07,
            Error = 0x08
        }

        // Available states for NG Module
        public enum SensorModuleState
        {
            FLIGHT_MODE = 0,
            LEAVE_FLIGHT_MODE = 1,
            BLEON = 2,
            MIRA_START = 3,
            MIRA_ANALYSIS = 4,
            MIRA = 5,
            MIRA_STOP = 6,
            BLE_ANALYSIS = 7
        }

        public SensorAdvert(int iManufacturerId, byte[] iData) : base(iManufacturerId, iData)
        {
        
        }
        
        /// <summary>
        /// The new 0x18-byte array is all zeros, so State on such an advert reads FLIGHT_MODE until
        /// byte 0x0B is written.
        /// </summary>
        public SensorAdvert(SensorSubType iSubType) : base (BLEBase.CALNORA_COMPANY_IDENTIFIER_CODE, new byte[0x18])
        {
            // set the device type
            DeviceType = CalnoraBleDeviceType.NG_Sensor;
            // DeviceType above writes payload byte 0 as 0x01 and this writes byte 1. Both setters
            // work only because the base constructor has already stored the 24-byte array.
            SensorType = iSubType;
        }
        
        public byte RFFrameTriggerSource
        {
            get
            {
                // Returns 0 when the payload is shorter than 13 bytes.
                if (!ValidateIndex(RF_FRAME_TRIGGER_SRC))
                    return 0x00;

                return (Payload[RF_FRAME_TRIGGER_SRC]);
            }
        }

        public int SelfDiagnostic
        {
            get
            {
                // Reads the big-endian pair at 0x0D and 0x0E as an Int16; a payload shorter than
                // 15 bytes gives 0.
                return GetValue(SELF_DIAGNOSTIC, SELF_DIAGNOSTIC_SIZE);
            }
        }

        public int VirtualID
        {
            get
            {
                // Needs a payload of at least 19 bytes and one of the states accepted by
                // VirtualIdAvailable; otherwise 0.
                return (ValidateIndex(VIRTUAL_ID + VIRTUAL_ID_SIZE - 1) && VirtualIdAvailable) ? GetValue(VIRTUAL_ID, VIRTUAL_ID_SIZE) : 0;
            }
        }

        public byte BatteryLevel
        {
            get
            {
                // Reads byte 0x13, so the payload needs at least 20 bytes; 0 also stands for
                // unavailable.
                return (ValidateIndex(BATTERY_LEVEL) && BatteryLevelAvailable) ? Payload[BATTERY_LEVEL] : (byte)0;
            }
        }

        public bool VirtualIdAvailable
        {
            get
            {
                return ((State == SensorModuleState.BLEON) ||
                (State == SensorModuleState.LEAVE_FLIGHT_MODE) ||
                (State == SensorModuleState.MIRA_STOP));
            }
        }

        public bool BatteryLevelAvailable
        {
            get
            {
                // Uses the same three states as VirtualIdAvailable plus a firmware check: if
                // GetFirmwareVersion gives less than 3.0, BatteryLevel is 0 even in those states.
                return ((State == SensorModuleState.BLEON) ||
                (State == SensorModuleState.LEAVE_FLIGHT_MODE) ||
                (State == SensorModuleState.MIRA_STOP)) &&
                GetFirmwareVersion() >= _minFirmwareForBatteryLevel;
            }
        }

        public bool NodeTypeAvailable
        {
            get
            {
                // 1 byte
                return (State == SensorModuleState.MIRA ||
                State == SensorModuleState.MIRA_ANALYSIS);
            }
        }

        public SensorDeviceType NodeType
        {
            get
            {
                // Outside MIRA and MIRA_ANALYSIS, byte 0x0C is the same byte RFFrameTriggerSource
                // reads, so RelayNode (0) is returned as a default.
                return (ValidateIndex(NODE_TYPE) && NodeTypeAvailable) ? (SensorDeviceType)Payload[NODE_TYPE] : SensorDeviceType.RelayNode;
            }
        }

        public SensorModuleState State
        {
            get
            {
                // A payload shorter than 12 bytes reads as FLIGHT_MODE. Byte values above 7 cast
                // to undefined SensorModuleState values.
                if (!ValidateIndex(SENSOR_MODULE_STATE))
                {
                    if (!ValidateIndex(BD_ADDR + BD_ADDR_SIZE - 1))
                    {
                        return SensorModuleState.FLIGHT_MODE;
                    }

                    return SensorModuleState.FLIGHT_MODE;
                }
                return (SensorModuleState)Payload[SENSOR_MODULE_STATE];
            }
        }
    }
}
