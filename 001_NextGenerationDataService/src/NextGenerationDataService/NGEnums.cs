namespace NextGenerationDataService
{
    /// <summary>
    /// The enums of the gateway, sensor and firmware messages, nested so callers write
    /// NGEnums.NetworkType or import them with "using static NextGenerationDataService.NGEnums".
    /// Members that are written after "=" are other names for the same value.
    /// </summary>
    public static class NGEnums
    {
        /// <summary>Sensor data streams; bit (value - 1) of a measurement command parameter.</summary>
        public enum IMxOneStreamType
        {
            None = 0,
            AccelerationTWF = 1,
            VelocityTWF = 2,
            Envelope1TWF = 3,
            Envelope2TWF = 4,
            Envelope3TWF = 5,
            Envelope4TWF = 6,
            TemperatureHistory = 7
        }

        public enum IMxOneOverallTypes
        {
            VibrationAccelerationOverallPP = 0,
            AccelerationOverallPP = VibrationAccelerationOverallPP,
            VelocityOverallPP = 1,
            VelocityOverallRMS = 2,
            Envelope1OverallPP = 3,
            Envelope2OverallPP = 4,
            Envelope3OverallPP = 5,
            Envelope4OverallPP = 6
        }

        public enum IMxOneAlarmState
        {
            AccelerationPP = 0,
            VelocityRMS = 1,
            ENV1PP = 2,
            ENV2PP = 3,
            ENV3PP = 4,
            ENV4 = 5,
            Temperature = 6
        }

        /// <summary>Same bits as the sensor's self diagnostic mask.</summary>
        public enum IMxOneSelfDiagnostic
        {
            Ok = 0,
            BatteryLevelLow = 0x0001,
            VibrationCircuitFailure = 0x0002,
            TemperatureCircuitFailure = 0x0004,
            ProgramROMMemoryFailure = 0x0008,
            ExternalFlashMemoryFailure = 0x0010,
            RAMMemoryFailure = 0x0020,
            ConfigurationCRCFailure = 0x0040,
            FirmwareUpdateError = 0x0080,
            WatchdogReset = 0x0100,
            NetworkInstability = 0x0200,
            Unknown0x400 = 0x0400,
            Unknown0x800 = 0x0800,
            Unknown0x1000 = 0x1000,
            Unknown0x2000 = 0x2000
        }

        /// <summary>Same bits as the sensor's RF frame trigger mask.</summary>
        public enum IMxOneSensorRFFrameTriggerSource
        {
            NFCDetected = 0x0001,
            ActivationViaMagnet = 0x0002,
            TemperatureAlarmStateChange = 0x0010,
            VelocityMeasurementBasedAlarmStateChange = 0x0020,
            VibrationAccelerationBasedAlarmStateChange = 0x0040,
            Enveloper1BasedAlarmStateChange = 0x0080,
            Enveloper2BasedAlarmStateChange = 0x0100,
            Enveloper3BasedAlarmStateChange = 0x0200,
            Enveloper4BasedAlarmStateChange = 0x0400,
            CyclicFrame = 0xFFFF
        }

        public enum IMxOneDeviceType
        {
            Phase1 = 0,
            Phase2 = 1
        }

        /// <summary>Sent to the backend as one byte ahead of firmware requests and replies.</summary>
        public enum CM_FirmWareType
        {
            CM_FW_GW_APP = 0,
            CM_FW_GW_BOOT = 1,
            CM_FW_SLAVE_APP = 2,
            CM_FW_SLAVE_BOOT = 3,
            GatewayStandard = CM_FW_GW_APP,
            GatewayAlternate = CM_FW_GW_BOOT,
            SensorStandard = CM_FW_SLAVE_APP,
            SensorAlternate = CM_FW_SLAVE_BOOT
        }

        public enum CM_WiFiSecurity
        {
            WPA2 = 0,
            WPA2_Enterprise = 1
        }

        public enum MobileAuthType
        {
            None = 0,
            Pap = 1,
            PAP = Pap,
            Chap = 2
        }

        public enum MobileSIM
        {
            External = 0,
            Embedded = 1
        }

        /// <summary>0 to 3 are the gateway status codes; ThreeGFourG is a configuration choice only.</summary>
        public enum MobileServiceType
        {
            Disconnected = 0,
            MobileServiceOff = Disconnected,
            FourG = 1,
            G4 = FourG,
            ThreeG = 2,
            TwoG = 3,
            ThreeGFourG = 4
        }

        /// <summary>The gateway's connection type code.</summary>
        public enum NetworkType
        {
            Wired = 0,
            Ethernet = Wired,
            WIRED = Wired,
            Wifi = 1,
            WiFi = Wifi,
            WIFI = Wifi,
            Mobile = 2,
            MOBILE = Mobile,
            MobileLink = Mobile,
            Cellular = Mobile
        }

        public enum eFSID
        {
            On = 0,
            Off = 1
        }

        /// <summary>Bits of the gateway status word.</summary>
        public enum eGatewayStatus
        {
            Ok = 0,
            NTPNotSynchronized = 1 << 0,
            MissingOrInvalidConfig = 1 << 1,
            MissingOrInvalidConfig2 = 1 << 2,
            QSPIFault = 1 << 3,
            MeshModuleLicenseError = 1 << 4
        }

        public enum eWiFiClientCertificatetype
        {
            PEM = 0,
            DER = 1
        }

        public enum eWiFiEAPAuthentication
        {
            TLS = 0,
            TTLS = 1,
            PEAP = 2
        }

        public enum eWiFiPrivateKeyType
        {
            PEM = 0,
            DER = 1,
            PCX = 2
        }
    }
}
