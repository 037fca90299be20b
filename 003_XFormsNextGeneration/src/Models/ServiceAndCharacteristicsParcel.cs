using System;
using System.Collections.Generic;

namespace XFormsNextGeneration.Models
{
    /// <summary>
    /// A GATT service and the characteristics of it a connection needs, handed to the platform
    /// adaptor when connecting.
    /// </summary>
    public class ServiceAndCharacteristicsParcel
    {
        public ServiceAndCharacteristicsParcel(Guid service)
        {
            Service = service;
        }

        public Guid Service { get; }

        public List<CharacteristicsParcel> Characteristics { get; } = new List<CharacteristicsParcel>();

        public void AddCharacteristic(Guid characteristic, CharacteristicProperties properties)
        {
            Characteristics.Add(new CharacteristicsParcel(Service, characteristic, properties));
        }
    }
}
