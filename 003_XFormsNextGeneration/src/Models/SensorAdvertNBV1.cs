/*
 * Decodes the fields that follow the shared header in the NB-IoT sensor advert (sub type 0x01).
 * IoT_State, read from byte 0x0B, selects the layout. In BLE_ANALYSIS the bytes from 0x0D hold a
 * two-byte self diagnostic, a temperature and an alarm state, while in BLEON, LEAVE_FLIGHT_MODE
 * and CIoT_STOP a ten-byte device UUID starts at 0x0E. Each getter checks the state and the
 * payload length and falls back to 0 or to zero bytes.
 */
using System;

namespace XFormsNextGeneration.Models
{
    public class SensorAdvertNBV1 : SensorAdvertBase
    {
        // NB This is Sk Nexus NB lacking data, it does NOT reflect the V2 advert structure (ie subtype == 1)
        // constants for NG NB advertising structure
        private const int SENSOR_MODULE_STATE = 0x0B;
        private const int SENSOR_MODULE_STATE_SIZE = 1;
        private const int RF_FRAME_TRIGGER_SRC = 0x0C;
        private const int RF_FRAME_TRIGGER_SRC_SIZE = 1;
        private const int SELF_DIAGNOSTIC = 0x0D;
        private const int SELF_DIAGNOSTIC_SIZE = 1;
        private const int DEVICE_UUID = 0x0E;
        private const int DEVICE_UUID_SIZE = 10;
        private const int BLEA_SELF_DIAGNOSTIC = 0x0D;            // two variables share the same location dependent on state
        private const int BLEA_SELF_DIAGNOSTIC_SIZE = 2;

        private const int TEMPERATURE = 0x0F;
        private const int TEMPERATURE_SIZE = 0x1;
        private const int ALARM_STATE = 0x10;                       // Int32 for byte array. Value at end of array
        private const int ALARM_STATE_SIZE = 0x04;

        private const int NB_IOT_ADVERT_SIZE = 23;

        // Available IoT states for NB IoT NextGen Sensor Module
        public enum IoTSensorModuleState
        {
            PRODUCTION_MODE = 0,
            FLIGHT_MODE = 1,
            LEAVE_FLIGHT_MODE = 2,
            BLEON = 3,
            CIoT_ON = 4,
            CIoT_STOP = 6,
            BLE_ANALYSIS = 8,
        }

        public SensorAdvertNBV1(int iManufacturerId, byte[] iData) : base(iManufacturerId, iData)
        {

        }


        public IoTSensorModuleState IoT_State
        {
            get
            {
                // Payloads of 0 to 7 bytes, which lack the full address, read as PRODUCTION_MODE;
                // payloads of 8 to 11 bytes read as FLIGHT_MODE.
                if (!ValidateIndex(SENSOR_MODULE_STATE))
                {
                    if (!ValidateIndex(BD_ADDR + BD_ADDR_SIZE - 1))
                    {
                        return IoTSensorModuleState.PRODUCTION_MODE;
                    }

                    return IoTSensorModuleState.FLIGHT_MODE;
                }
                return (IoTSensorModuleState)Payload[SENSOR_MODULE_STATE];
            }
        }

        public byte RFFrameTriggerSource
        {
            get
            {
                if (!ValidateIndex(RF_FRAME_TRIGGER_SRC))
                    return 0x00;

                return (Payload[RF_FRAME_TRIGGER_SRC]);
            }
        }

        public int SelfDiagnostic
        {
            get
            {
                // In BLE_ANALYSIS, bytes 0x01, 0x02 at 0x0D give 0x0102 = 258; in any other state
                // only byte 0x0D is read, which gives 1.
                return (IoT_State == IoTSensorModuleState.BLE_ANALYSIS) ? GetValue(SELF_DIAGNOSTIC, BLEA_SELF_DIAGNOSTIC_SIZE) : GetValue(SELF_DIAGNOSTIC, SELF_DIAGNOSTIC_SIZE);
            }
        }

        public byte[] DeviceUUID
        {
            get
            {
                // Index 23 must exist, so the payload needs 24 bytes, which is enough to copy
                // bytes 0x0E to 0x17.
                if (ValidateIndex(NB_IOT_ADVERT_SIZE) &&
                    ((IoT_State == IoTSensorModuleState.BLEON) ||
                    (IoT_State == IoTSensorModuleState.LEAVE_FLIGHT_MODE) ||
                    (IoT_State == IoTSensorModuleState.CIoT_STOP)))
                {
                    // A new array is made on each call, so callers can alter it without touching
                    // the payload.
                    var result = new byte[DEVICE_UUID_SIZE];
                    Array.Copy(Payload, DEVICE_UUID, result, 0, DEVICE_UUID_SIZE);

                    return result;
                }

                // Unavailable is signalled by ten zero bytes, not by null.
                return new byte[DEVICE_UUID_SIZE];
            }
        }

        public byte Temperature
        {
            get
            {
                // Returns raw byte 0x0F in BLE_ANALYSIS only and 0 otherwise, so a zero reading
                // needs IoT_State to interpret it.
                return (IoT_State == IoTSensorModuleState.BLE_ANALYSIS) ? ((ValidateIndex(TEMPERATURE)) ? Payload[TEMPERATURE] : (byte)0) : (byte)0;
            }
        }

        /// <summary>
        /// Needs state BLE_ANALYSIS and a payload of at least 20 bytes; otherwise 0.
        /// </summary>
        public int AlarmState
        {
            get
            {
                // Checks every ALARM_STATE byte, and the value returned is read from
                // ALARM_STATE.
                return (IoT_State == IoTSensorModuleState.BLE_ANALYSIS) ? ((ValidateIndex(ALARM_STATE + ALARM_STATE_SIZE - 1)) ? GetValue(ALARM_STATE, ALARM_STATE_SIZE) : 0) : 0;
            }
        }
    }
}
