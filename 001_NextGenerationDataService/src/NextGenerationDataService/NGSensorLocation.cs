/*
 * Holds one sensor location's commissioning state, hardware ID and configuration frame, and
 * classifies sensor variants through extension methods backed by fixed sets. The commissioning
 * data is decoded from Config2 according to SensorVariant each time it is read. The variant sets
 * decide gateway, UUID, hierarchy-ID and factory-reset behaviour, for example the gateway check in
 * NGRoute.
 */
using System;
using NextGenerationDataService.Gateway;

namespace NextGenerationDataService
{
    public class NGSensorLocation : NGBase
    {
        /// <summary>
        /// Minimum firmware for factory-reset decommissioning, parsed with System.Version: firmware
        /// 2.9 fails, while 3.0 and 3.0.1 pass.
        /// </summary>
        internal const string FACTORY_RESET_MIN_VERSION = "3.0";

        private NGSensorCommissioning _commissioningData;

        public IMx1SensorTypes SensorVariant { get; set; }

        public int GatewayID { get; set; }

        public CommissioningResult Result { get; set; }

        public System.DateTime CommissioningDateTime { get; set; }

        public string SensorUID { get; set; }

        public NodeType TypeOfSensor { get; set; }

        public System.Guid ModifiedBy { get; set; }

        /// <summary>
        /// Creates a new object on every read, chosen by SensorVariant and filled from Config2;
        /// variants other than V1 and NB_IoT_V1 give null.
        /// </summary>
        public NGSensorCommissioning CommissioningData
        {
            get
            {
                switch (this.SensorVariant)
                {
                    case IMx1SensorTypes.V1:
                        return new NGSensorCommissioningV1().ReadFromFrame(this.Config2);
                    case IMx1SensorTypes.NB_IoT_V1:
                        return new NGSensorCommissioningNBV1().ReadFromFrame(this.Config2);
                }
                return null;
            }
        }

        public Phase1.Configuration2 Config2 { get; set; }

        /// <summary>
        /// Starts as a V1 sensor with DateTime.MinValue as commissioning date, an empty ModifiedBy
        /// and a non-empty-safe SensorUID of string.Empty, so NGRoute's UID matching has a non-null
        /// value to work on.
        /// </summary>
        public NGSensorLocation(NGBase iParent, int iID, string iName) : base(iParent, iID, iName)
        {
            this.SensorVariant = IMx1SensorTypes.V1;
            this.CommissioningDateTime = DateTime.MinValue;
            this.SensorUID = string.Empty;
            this.ModifiedBy = System.Guid.Empty;
        }

        public bool IsCommissioned()
        {
            return Result == CommissioningResult.Commissioned;
        }
    }

    /// <summary>
    /// Each set lists the variants that have one capability, and each extension method is a
    /// membership test on its set; adding a variant to a set changes that method's answer.
    /// </summary>
    public static class SensorVariantExtensions
    {
        public static readonly System.Collections.Generic.HashSet<IMx1SensorTypes> SensorsRequiringGateways =
            new System.Collections.Generic.HashSet<IMx1SensorTypes>
            {
                IMx1SensorTypes.V1
            };

        public static readonly System.Collections.Generic.HashSet<IMx1SensorTypes>
            SensorsUsingLargeCommissioningData =
                new System.Collections.Generic.HashSet<IMx1SensorTypes>
                {
                    IMx1SensorTypes.NB_IoT_V1
                };

        public static readonly System.Collections.Generic.HashSet<IMx1SensorTypes>
            SensorsSupportingFactoryResetCommand =
                new System.Collections.Generic.HashSet<IMx1SensorTypes>
                {
                    IMx1SensorTypes.V1,
                    IMx1SensorTypes.NB_IoT_V1
                };

        public static readonly System.Collections.Generic.HashSet<IMx1SensorTypes>
            SensorsWithDeviceUUID =
                new System.Collections.Generic.HashSet<IMx1SensorTypes>
                {
                    IMx1SensorTypes.NB_IoT_V1
                };

        public static readonly System.Collections.Generic.HashSet<IMx1SensorTypes>
            SensorsWithHiearchyID =
                new System.Collections.Generic.HashSet<IMx1SensorTypes>
                {
                    IMx1SensorTypes.V1
                };

        public static bool RequiresGateway(this IMx1SensorTypes iType)
        {
            return SensorsRequiringGateways.Contains(iType);
        }

        public static bool RequiresLargeCommissioningData(this IMx1SensorTypes iType)
        {
            return SensorsUsingLargeCommissioningData.Contains(iType);
        }

        /// <summary>
        /// Requires both a supporting variant and firmware at or above FACTORY_RESET_MIN_VERSION.
        /// </summary>
        public static bool CanBeDecommissionedWithFactoryReset(this IMx1SensorTypes iType, Version iSensorFwVersion)
        {
            return SensorsSupportingFactoryResetCommand.Contains(iType) &&
                   iSensorFwVersion >= new Version(NGSensorLocation.FACTORY_RESET_MIN_VERSION);
        }
        
        public static bool UtilisesDeviceUUID(this IMx1SensorTypes iType)
        {
            return SensorsWithDeviceUUID.Contains(iType);
        }

        public static bool UtilisesHierarchyID(this IMx1SensorTypes iType)
        {
            return SensorsWithHiearchyID.Contains(iType);
        }
    }
}
