using System;

namespace XFormsNextGeneration.Models
{
    /// <summary>
    /// CharacteristicsParcel holds the service, characteristic and properties needed for connecting to a device characteristic.
    /// </summary>
    public class CharacteristicsParcel
    {

        /// <summary>
        /// Groups the identifiers needed to reach one characteristic; the values are stored as
        /// given, with no checks.
        /// </summary>
        public CharacteristicsParcel(Guid service, Guid characteristic, CharacteristicProperties properties)
        {
            Service = service;
            Characteristic = characteristic;
            Properties = properties;
        }

        public Guid Service
        {
            get; set;
        }

        public Guid Characteristic
        {
            get; set;
        }

        public CharacteristicProperties Properties
        {
            get; set;
        }
    }
}
