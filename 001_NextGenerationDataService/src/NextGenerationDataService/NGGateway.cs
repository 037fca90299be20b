using System.Collections.Generic;
using NextGenerationDataService.Gateway;

namespace NextGenerationDataService
{
    /// <summary>
    /// A gateway of the route. Config2 is the configuration frame as the backend sent it (and as
    /// it is sent on to the gateway); Configuration is that frame decoded once when Config2 is set,
    /// and null while there is none.
    /// </summary>
    public class NGGateway : NGBase
    {
        private Gatewayconfiguration2.GatewayConfiguration2 _config2;

        public string GatewayUID { get; set; }
        public CommissioningResult Result { get; set; }
        public System.DateTime CommissioningDateTime { get; set; }
        public System.Guid ModifiedBy { get; set; }
        public NGGatewayConfiguration2 Configuration { get; private set; }

        public Gatewayconfiguration2.GatewayConfiguration2 Config2
        {
            get { return _config2; }
            set
            {
                _config2 = value;
                Configuration = value == null ? null : NGGatewayConfiguration2.ReadFromFrame(value);
            }
        }

        public NGGateway(NGBase iParent, int iID, string iName) : base(iParent, iID, iName)
        {
            this.GatewayUID = string.Empty;
            this.CommissioningDateTime = System.DateTime.MinValue;
            this.ModifiedBy = System.Guid.Empty;
        }

        /// <summary>The route's relay nodes that name this gateway; empty when the parent is not a route.</summary>
        public List<NGSensorLocation> RelayNodes()
        {
            NGRoute route = this.Parent as NGRoute;
            return route == null ? new List<NGSensorLocation>() : route.RelayNodes.FindAll(r => r.GatewayID == this.ID);
        }

        public int NumberOfCommissionedRelays()
        {
            return this.RelayNodes().FindAll(r => r.IsCommissioned()).Count;
        }

        /// <summary>Commissioned sensor locations and relay nodes of the route that name this gateway.</summary>
        public int NumberOfSensorsAndRelaysAllocated()
        {
            NGRoute route = this.Parent as NGRoute;
            if (route == null)
            {
                return 0;
            }
            return route.AllLocationTags().FindAll(s => s.GatewayID == this.ID && s.IsCommissioned()).Count + this.NumberOfCommissionedRelays();
        }

        /// <summary>The display name of a mobile service type, as listed by SmartGatewayUtils; otherwise the enum name.</summary>
        public static string MobileServiceTypeName(NGEnums.MobileServiceType iType)
        {
            CMKeyValuePair<NGEnums.MobileServiceType> pair = SmartGatewayUtils.GetCellularRadioAccessTech().Find(p => p.Data == iType);
            return pair != null ? pair.Text : iType.ToString();
        }
    }
}
