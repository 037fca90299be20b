/*
 * Adds decoding of the sensor sub type held in payload byte 1, which both sensor advert kinds
 * share. LookUpDeviceSubType wraps the raw data in a temporary instance just to read SensorType,
 * and AdvertHelper uses that result to pick the concrete class.
 */
using System;
namespace XFormsNextGeneration.Models
{
    /// <summary> SensorAdvertBase builds on from the BaseAdvert class
    /// 
    /// </summary> 
    
    public class SensorAdvertBase : BaseAdvert
    {
            #region constants and fields
        // offsets in payload
        #region sub class

        public enum SensorSubType { V1= 0x00, V2_NB_IoT = 0x01, Unknown = 0xFF };
        #endregion

        // decoding statics ------------
        public static SensorSubType LookUpDeviceSubType(int iManufacturerId, byte[] iData)
        {
            // A different manufacturer id returns Unknown without looking at the data.
            if (iManufacturerId != BLEBase.CALNORA_COMPANY_IDENTIFIER_CODE)
                return SensorSubType.Unknown;

            // build temporary advert to allow the sub type to be decoded
            var advert = new SensorAdvertBase(iManufacturerId, iData);

            return advert.SensorType;
        }

        private bool ValidSubType(byte iValue)
        {
            // Accepts only 0x00 and 0x01; for example, 0x05 is rejected, so SensorType reports
            // Unknown rather than an undefined value.
            return (iValue <= (byte)SensorAdvertBase.SensorSubType.V2_NB_IoT);
        } 

            #endregion

            #region constructors
        public SensorAdvertBase(int iManufacturerId, byte[] iData) : base(iManufacturerId, iData)
        {

        }


        #endregion
            #region properties

        public SensorSubType SensorType
        {
            get
            {
                if (!ValidateIndex(SUB_TYPE))
                    return SensorSubType.Unknown;


                if (!ValidSubType(Payload[SUB_TYPE]))
                    return SensorSubType.Unknown;

                return (SensorSubType)(Payload[SUB_TYPE]);
            }

            set
            {
                // Only defined values are written. Setting Unknown stores 0xFF, which the getter
                // also reads back as Unknown.
                if (ValidateIndex(SUB_TYPE) && Enum.IsDefined(typeof(SensorSubType), value))
                    SetValue(SUB_TYPE, SUB_TYPE_SIZE, (int)value);
            }
        }

        #endregion

        #region private functions 
        #endregion
    }
}
