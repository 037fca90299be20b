namespace NextGenerationDataService
{
    /// <summary>A firmware image kept on the phone, with what its descriptor says about it.</summary>
    public class NGFirmware
    {
        public enum DeviceTypes
        {
            Gateway,
            Sensor,
            Slave
        }

        public enum FirmwareTypes
        {
            App,
            Boot
        }

        public DeviceTypes DeviceType { get; set; }
        public FirmwareTypes FirmwareType { get; set; }
        public string FirmwareName { get; set; } = string.Empty;
        public System.Version FirmwareVersion { get; set; }
        public byte[] Image { get; set; }

        /// <summary>The version as shown in firmware lists; empty when no version is known.</summary>
        public string FirmwareVersionName
        {
            get { return FirmwareVersion?.ToString() ?? string.Empty; }
        }
    }
}
