/*
 * Turns raw manufacturer data from an advert into a typed advert object. CreateAdvert reads the
 * device type from payload byte 0 and, for sensors, the sub type from byte 1, then wraps the same
 * array in SensorAdvert, SensorAdvertNBV1 or GatewayAdvert.
 */
namespace XFormsNextGeneration.Models
{
    public class AdvertHelper
    {
        public static BaseAdvert CreateAdvert(int iManufacturerId, byte[] iData)
        {
            // thiw first determines what kind of CALNORA BLE advert it is
            BaseAdvert.CalnoraBleDeviceType type = BaseAdvert.LookUpDeviceType(iManufacturerId, iData);

            // now take the appopriate action - this method must always return an object instantiated appropriately or null
            switch (type)
            {
                case BaseAdvert.CalnoraBleDeviceType.NG_Sensor:

                    SensorAdvertBase.SensorSubType subType = SensorAdvertBase.LookUpDeviceSubType(iManufacturerId, iData);
                    switch (subType)
                    {
                        case SensorAdvertBase.SensorSubType.V1:
                            {
                                return new SensorAdvert(iManufacturerId, iData);
                            }

                        // For example, a matching manufacturer id with iData starting 0x01, 0x01
                        // decodes as NG_Sensor, then V2_NB_IoT, and so reaches this case.
                        case SensorAdvertBase.SensorSubType.V2_NB_IoT:
                            {
                                return new SensorAdvertNBV1(iManufacturerId, iData);
                            }

                        default:
                            return null;
                    }
                case BaseAdvert.CalnoraBleDeviceType.NG_Gateway:
                    return new GatewayAdvert(iManufacturerId, iData);

                // Reserved (a different manufacturer id), IMx_BLE (which is also what an empty or
                // null payload reads as) and any undefined byte all give null, so callers must
                // check the result.
                default:

                    return null;
            }
        }
        
    }

}
