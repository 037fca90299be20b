/*
 * Models a commissioning route as a tree of functional locations, assets and sensor locations,
 * plus flat lists of gateways and relay nodes, and answers lookups, counts and checks over it.
 * Most lookups walk the tree through AllLocationTags, which flattens every asset's sensor
 * locations in order, and compare hardware IDs with MacAddressMatches. NextLayer and NextObject
 * use that same ordering to step from the last commissioned sensor to the next item to handle.
 * RouteHasProblems gathers validation messages into an optional list. Update merges newer
 * commissioning results from another route into this one by matching IDs.
 */
using NextGenerationDataService.Gateway;
using System.Collections.Generic;
using System.Linq;

namespace NextGenerationDataService
{
    /// <summary>
    /// Acts as the root node, with no parent and ID 0. The three collections are get-only, so after
    /// the constructor only their contents can change.
    /// </summary>
    public class NGRoute : NGBase
    {
        public string BrokerURL { get; set; }
        public int BrokerPort { get; set; }
        public System.Guid UserID { get; set; }
        public List<NGFunctionalLocation> FunctionalLocations { get; }
        public List<NGGateway> Gateways { get; }
        public List<NGSensorLocation> RelayNodes { get; }
        /// <summary>
        /// Count of devices left out of the route; RouteHasProblems reports any nonzero value, and
        /// nothing in this class changes it.
        /// </summary>
        public int SkippedDevices { get; set; }

        protected override void SetModified(bool value)
        {
            foreach (NGFunctionalLocation t in this.FunctionalLocations)
            {
                t.Modified = false;
            }

            foreach (NGGateway t in this.Gateways)
            {
                t.Modified = false;
            }

            foreach (NGSensorLocation t in this.RelayNodes)
            {
                t.Modified = false;
            }
        }

        /// <summary>
        /// Only the direct children in the three lists are consulted, and the scan stops at the
        /// first one whose Modified is true.
        /// </summary>
        protected override bool GetModified()
        {
            foreach (NGFunctionalLocation t in this.FunctionalLocations)
            {
                if (t.Modified)
                {
                    return true;
                }
            }

            foreach (NGGateway t in this.Gateways)
            {
                if (t.Modified)
                {
                    return true;
                }
            }

            foreach (NGSensorLocation t in this.RelayNodes)
            {
                if (t.Modified)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives the base no parent, ID 0 and the name Route, and creates the lists so every lookup
        /// below can iterate them without null checks.
        /// </summary>
        public NGRoute(System.Guid iUserID)
            : base(null, 0, "Route")
        {
            this.UserID = iUserID;
            this.FunctionalLocations = new List<NGFunctionalLocation>();
            this.Gateways = new List<NGGateway>();
            this.RelayNodes = new List<NGSensorLocation>();
        }

        /// <summary>
        /// Builds a new flat list on each call, in functional-location, then asset, then sensor
        /// order. Every caller that loops over it pays for a full tree walk, and adding to or
        /// removing from the returned list leaves the route unchanged.
        /// </summary>
        public List<NGSensorLocation> AllLocationTags()
        {
            List<NGSensorLocation> result = new List<NGSensorLocation>();
            foreach (NGFunctionalLocation t in this.FunctionalLocations)
            {
                foreach (NGAsset t1 in t.Assets)
                {
                    result.AddRange(t1.SensorLocations);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Returns the first sensor location in tree order whose SensorUID matches, ignoring case
        /// and colons; relay nodes are not searched here.
        /// </summary>
        public NGSensorLocation FindLocationBySensor(string iSensorUID)
        {
            foreach (NGSensorLocation t in this.AllLocationTags())
            {
                if (MacAddressMatches(t.SensorUID, iSensorUID))
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// The first ID match decides the result. When iSensorUID is given and that location has a
        /// non-empty SensorUID that differs, null comes back without checking later locations. For
        /// example, ID 5 with UID AA:BB returns a location holding aabb and gives null for one
        /// holding CCDD; a location with an empty SensorUID is returned for any UID.
        /// </summary>
        public NGSensorLocation FindLocationById(int iID, string iSensorUID = "")
        {
            foreach (NGSensorLocation t in this.AllLocationTags())
            {
                if (t.ID == iID)
                {
                    if (!string.IsNullOrEmpty(iSensorUID))
                    {
                        if (!string.IsNullOrEmpty(t.SensorUID))
                        {
                            if (!this.MacAddressMatches(t.SensorUID, iSensorUID))
                            {
                                return null;
                            }
                        }
                    }
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares hardware IDs after upper-casing and removing colons, so aa:bb:cc and AABBCC are
        /// equal; both arguments must be non-null because ToUpper is called on each.
        /// </summary>
        private bool MacAddressMatches(string s1, string s2)
        {
            s1 = s1.ToUpper().Replace(":", string.Empty);
            s2 = s2.ToUpper().Replace(":", string.Empty);

            return (s1 == s2);
        }

        /// <summary>
        /// Only NB_IoT_V1 locations are considered, and their DeviceUUID is compared exactly; each
        /// read of CommissioningData decodes a fresh object from Config2.
        /// </summary>
        public NGSensorLocation FindLocationByUUID(string iUUID)
        {
            foreach (NGSensorLocation t in this.AllLocationTags())
            {
                if (t.SensorVariant == IMx1SensorTypes.NB_IoT_V1)
                {
                    if (t.CommissioningData is NGSensorCommissioningNBV1 nbData && nbData.DeviceUUID == iUUID)
                    {
                        return t;
                    }
                }
            }
            return null;
        }

        public NGFunctionalLocation FindFunctionalLocationByID(int iFunctionalLocationID)
        {
            return this.FunctionalLocations.Find((NGFunctionalLocation x) => x.ID == iFunctionalLocationID);
        }

        /// <summary>
        /// Searches functional locations in order and returns the asset from the first one that
        /// contains the ID, or null.
        /// </summary>
        public NGAsset FindAssetById(int iAssetID)
        {
            foreach (NGFunctionalLocation t in this.FunctionalLocations)
            {
                if (t.Assets.Exists((NGAsset x) => x.ID == iAssetID))
                {
                    return t.Assets.Find((NGAsset x) => x.ID == iAssetID);
                }
            }
            return null;
        }

        public List<NGAsset> AllAssets()
        {
            List<NGAsset> result = new List<NGAsset>();
            foreach (NGFunctionalLocation t in this.FunctionalLocations)
            {
                result.AddRange(t.Assets);
            }
            return result;
        }

        /// <summary>
        /// Looks only in RelayNodes, using the same case- and colon-insensitive match as the sensor
        /// lookups.
        /// </summary>
        public NGSensorLocation FindRelayNode(string iSensorUID)
        {
            foreach (NGSensorLocation t in this.RelayNodes)
            {
                if (MacAddressMatches(t.SensorUID, iSensorUID))
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Sensor locations are tried first and relay nodes only when that returns null. This
        /// includes the case where a sensor location with the ID exists but its UID disagrees.
        /// </summary>
        public NGSensorLocation FindSensorOrRelay(int iID, string iSensorUID = "")
        {
            NGSensorLocation returnMe = FindLocationById(iID, iSensorUID);
            if (returnMe == null)
            {
                returnMe = FindRelayNode(iID, iSensorUID);
            }
            return returnMe;
        }
        
        public NGSensorLocation FindSensorOrRelay(string iUid)
        {
            NGSensorLocation returnMe = FindLocationBySensor(iUid);
            if (returnMe == null)
            {
                returnMe = FindRelayNode(iUid);
            }
            return returnMe;
        }

        /// <summary>
        /// Collects every match rather than the first, from sensor locations, relay nodes and
        /// gateways in that order. The list is empty when nothing matches and can hold several
        /// devices that share one UID.
        /// </summary>
        public List<NGBase> FindDevicesByUid(string iUid)
        {
            List<NGBase> returnMe = new List<NGBase>();
            foreach(NGSensorLocation s in AllLocationTags())
            {
                if (MacAddressMatches(s.SensorUID, iUid))
                {
                    returnMe.Add(s);
                }
            }
            foreach(NGSensorLocation s in RelayNodes)
            {
                if (MacAddressMatches(s.SensorUID, iUid))
                {
                    returnMe.Add(s);
                }
            }
            foreach (NGGateway g in Gateways)
            {
                if (MacAddressMatches(g.GatewayUID, iUid))
                {
                    returnMe.Add(g);
                }
            }
            return returnMe;
        }

        /// <summary>
        /// Follows the same rule as FindLocationById, but over RelayNodes: the first ID match is
        /// returned unless both UIDs are non-empty and differ, in which case the result is null.
        /// </summary>
        public NGSensorLocation FindRelayNode(int iID, string iSensorUID = "")
        {
            foreach (NGSensorLocation t in this.RelayNodes)
            {
                if (t.ID == iID)
                {
                    if (!string.IsNullOrEmpty(iSensorUID))
                    {
                        if (!string.IsNullOrEmpty(t.SensorUID))
                        {
                            if (!this.MacAddressMatches(t.SensorUID, iSensorUID))
                            {
                                return null;
                            }
                        }
                    }
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Delegates to each asset and stops at the first asset that reports a non-commissioned
        /// sensor.
        /// </summary>
        public bool ContainsNonCommissionedSensors()
        {
            foreach (NGFunctionalLocation t in this.FunctionalLocations)
            {
                foreach (NGAsset t1 in t.Assets)
                {
                    if (t1.ContainsNonCommissionedSensors())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public int NumberOfSensors()
        {
            int num = 0;
            foreach (NGFunctionalLocation t in this.FunctionalLocations)
            {
                num += t.NumberOfSensors();
            }
            return num;
        }

        public int NumberOfNonCommissionedSensors()
        {
            int num = 0;
            foreach (NGFunctionalLocation t in this.FunctionalLocations)
            {
                num += t.NumberOfNonCommissionedSensors();
            }
            return num;
        }

        /// <summary>
        /// Derived by subtraction, so 10 sensors with 3 non-commissioned gives 7.
        /// </summary>
        public int NumberOfCommissionedSensors()
        {
            return this.NumberOfSensors() - this.NumberOfNonCommissionedSensors();
        }

        /// <summary>
        /// Only CommissioningResult.Commissioned counts; every other result value falls into the
        /// non-commissioned counts below.
        /// </summary>
        public int NumberOfCommissionedGateways()
        {
            return this.Gateways.FindAll((NGGateway g) => g.Result == CommissioningResult.Commissioned).Count;
        }

        private int NumberOfNonCommissionedGateways()
        {
            return this.Gateways.FindAll((NGGateway g) => g.Result != CommissioningResult.Commissioned).Count;
        }

        public int NumberOfCommissionedRelays()
        {
            return this.RelayNodes.FindAll((NGSensorLocation r) => r.Result == CommissioningResult.Commissioned).Count;
        }

        private int NumberOfNonCommissionedRelayNodes()
        {
            return this.RelayNodes.FindAll((NGSensorLocation r) => r.Result != CommissioningResult.Commissioned).Count;
        }
        
        /// <summary>
        /// Produces three lines such as 7/10 sensors commissioned, 1/2 relay nodes commissioned and
        /// 2/2 gateways commissioned, separated by Environment.NewLine.
        /// </summary>
        public string CommissioningSummary()
        {
            return $"{this.NumberOfCommissionedSensors()}/{this.NumberOfSensors()} sensors commissioned{System.Environment.NewLine}{this.NumberOfCommissionedRelays()}/{this.RelayNodes.Count} relay nodes commissioned{System.Environment.NewLine}{this.NumberOfCommissionedGateways()}/{this.Gateways.Count} gateways commissioned";
        }

        public string ListFunctionalLocations()
        {
            string functionalLocations = $"Route has {this.FunctionalLocations.Count} functional locations:{System.Environment.NewLine}";
            foreach (NGFunctionalLocation fl in this.FunctionalLocations)
            {
                functionalLocations += fl.Name + System.Environment.NewLine;
            }
            // Remove cuts from the last newline to the end, dropping the trailing break. With no
            // functional locations the header's own break is removed, leaving Route has 0
            // functional locations:.
            if (functionalLocations.EndsWith(System.Environment.NewLine))
            {
                functionalLocations = functionalLocations.Remove(functionalLocations.LastIndexOf(System.Environment.NewLine));
            }
            return functionalLocations;
        }

        public NGGateway FindGateway(int iID)
        {
            if (this.Gateways.Exists((NGGateway gw) => gw.ID == iID))
            {
                return this.Gateways.Find((NGGateway gw) => gw.ID == iID);
            }
            return null;
        }

        /// <summary>
        /// Reads gw.Configuration.VirtualID on every gateway, so each gateway needs a non-null
        /// Configuration.
        /// </summary>
        public NGGateway FindGatewayByVirtualId(int iVirtualID)
        {
            if (this.Gateways.Exists((NGGateway gw) => gw.Configuration.VirtualID == iVirtualID))
            {
                return this.Gateways.Find((NGGateway gw) => gw.Configuration.VirtualID == iVirtualID);
            }
            return null;
        }
        
        /// <summary>
        /// Unlike the sensor lookups, this compares GatewayUID exactly, so case and colons must
        /// match; FindDevicesByUid is the case- and colon-insensitive alternative.
        /// </summary>
        public NGGateway FindGatewayByUid(string iUid)
        {
            if (this.Gateways.Exists((NGGateway gw) => gw.GatewayUID == iUid))
            {
                return this.Gateways.Find((NGGateway gw) => gw.GatewayUID == iUid);
            }
            return null;
        }

        /// <summary>
        /// Decides which level of the hierarchy comes after a sensor. The answer is SensorTag if
        /// the sensor is not the last in its asset, Asset if it is last but its asset is not the
        /// last in its functional location, and FunctionalLocation if both are last. The sensor's
        /// Parent must be an NGAsset whose Parent is an NGFunctionalLocation, otherwise the casts
        /// throw.
        /// </summary>
        public Layers NextLayer(NGSensorLocation iLastCommissionedSensor)
        {
            NGAsset tag = (NGAsset)iLastCommissionedSensor.Parent;
            if (iLastCommissionedSensor == tag.SensorLocations[tag.SensorLocations.Count - 1])
            {
                NGFunctionalLocation asset = (NGFunctionalLocation)tag.Parent;
                int idx = asset.Assets.IndexOf(tag);
                if (tag == asset.Assets[asset.Assets.Count - 1])
                {
                    return Layers.FunctionalLocation;
                }
                return Layers.Asset;
            }
            return Layers.SensorTag;
        }

        /// <summary>
        /// Returns the next sibling at the level NextLayer picks. For a sensor that closes the last
        /// asset of functional location A, that is the functional location after A, or null when A
        /// is the last in the route.
        /// </summary>
        public NGBase NextObject(NGSensorLocation iLastCommissionedSensor)
        {
            NGAsset tag = (NGAsset)iLastCommissionedSensor.Parent;
            NGFunctionalLocation asset = (NGFunctionalLocation)tag.Parent;
            switch (NextLayer(iLastCommissionedSensor))
            {
                case Layers.FunctionalLocation:
                    if (asset != this.FunctionalLocations[this.FunctionalLocations.Count - 1])
                    {
                        return this.FunctionalLocations[this.FunctionalLocations.IndexOf(asset) + 1];
                    }
                    break;
                case Layers.Asset:
                    if (tag != asset.Assets[asset.Assets.Count - 1])
                    {
                        return asset.Assets[asset.Assets.IndexOf(tag) + 1];
                    }
                    break;
                case Layers.SensorTag:
                    if (iLastCommissionedSensor != tag.SensorLocations[tag.SensorLocations.Count - 1])
                    {
                        return tag.SensorLocations[tag.SensorLocations.IndexOf(iLastCommissionedSensor) + 1];
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Empties all three collections and resets the route's Modified flag; SkippedDevices,
        /// UserID and the broker settings keep their values.
        /// </summary>
        public void Clear()
        {
            this.FunctionalLocations.Clear();
            this.Gateways.Clear();
            this.RelayNodes.Clear();
            this.Modified = false;
        }

        /// <summary>
        /// Returns true when any problem is found. When iReport is non-null it also appends one
        /// message per problem; passing null yields only the verdict.
        /// </summary>
        public bool RouteHasProblems(List<string> iReport = null)
        {
            bool returnMe = false;
            // An empty route gets a single message and skips the other route-level checks.
            if (this.TotalNumberOfDevices() == 0)
            {
                iReport?.Add("Route contains no devices");
                returnMe = true;
            }
            else
            {
                if (NumberOfSensors() == 0)
                {
                    iReport?.Add("Route contains no sensors");
                    returnMe = true;
                }
                // Gateways are required only if at least one sensor location has a variant for
                // which RequiresGateway is true.
                if (AllLocationTags().FindAll(s => s.SensorVariant.RequiresGateway()).Count!=0 && Gateways.Count()==0)
                {
                    iReport?.Add("Route contains no gateways");
                    returnMe = true;
                }
                if (SkippedDevices != 0)
                {
                    iReport?.Add("Some devices were not loaded into the route as they were unknown types");
                    returnMe = true;
                }
            }
            // Per-device checks run in every case. A gateway referenced by several sensors adds
            // its messages once per sensor and again in the gateway loop, so the report can repeat
            // lines.
            foreach (NGSensorLocation s in AllLocationTags())
            {
                if (SensorHasIssues(iReport, s))
                {
                    returnMe = true;
                }
            }
            foreach (NGSensorLocation s in RelayNodes)
            {
                if (SensorHasIssues(iReport, s))
                {
                    returnMe = true;
                }
            }
            foreach (NGGateway g in Gateways)
            {
                if (GatewayHasIssues(iReport, g))
                {
                    returnMe = true;
                }
            }
            return returnMe;
        }

        /// <summary>
        /// Counts sensor locations in the tree plus relay nodes and gateways.
        /// </summary>
        public int TotalNumberOfDevices()
        {
            return (NumberOfSensors() + RelayNodes.Count + Gateways.Count);
        }

        /// <summary>
        /// Only gateway-requiring variants are checked: their GatewayID must name a gateway in this
        /// route, and that gateway must itself pass GatewayHasIssues.
        /// </summary>
        private bool SensorHasIssues(List<string> iReport, NGSensorLocation iSensor)
        {
            bool returnMe = false;
            if (iSensor.SensorVariant.RequiresGateway())
            {
                NGGateway gateway = FindGateway(iSensor.GatewayID);
                if (gateway == null)
                {
                    string path = iSensor.Path;
                    iReport?.Add($"Sensor location {path} references a non-existent gateway (ID {iSensor.GatewayID})");

                    returnMe = true;
                }
                else
                {
                    if (GatewayHasIssues(iReport, gateway))
                    {
                        returnMe = true;
                    }
                }
            }
            return returnMe;
        }

        /// <summary>
        /// A PANID of 0 and a null or empty EncryptionKey each add their own message, so one
        /// gateway can add two.
        /// </summary>
        private static bool GatewayHasIssues(List<string> iReport, NGGateway iGateway)
        {
            bool returnMe = false;
            if (iGateway.Configuration.NGMeshConfiguration.PANID == 0)
            {
                iReport?.Add($"Gateway {iGateway.ID} '{iGateway.Name}' has no Mira Pan ID");
                returnMe = true;
            }
            if (string.IsNullOrEmpty(iGateway.Configuration.NGMeshConfiguration.EncryptionKey))
            {
                iReport?.Add($"Gateway ID {iGateway.ID} '{iGateway.Name}' has no Mira network encryption key");
                returnMe = true;
            }
            return returnMe;
        }

        /// <summary>
        /// Copies newer commissioning results from iCurrentRoute into the matching items of this
        /// route, matched by ID. Items present only in iCurrentRoute are ignored, and a null
        /// argument leaves everything unchanged.
        /// </summary>
        public void Update(NGRoute iCurrentRoute)
        {
            if (iCurrentRoute == null)
                return;

            foreach (NGSensorLocation location in AllLocationTags())
            {                
                // The lookup passes no UID, so the first location with the same ID is taken
                // without a hardware check.
                NGSensorLocation currentLocation = iCurrentRoute.FindLocationById(location.ID);
                // Copies only when this location's date is not in year 1940 and the other route's
                // date is strictly later. For example, local 10:00 with current 11:00 copies,
                // while equal times do not; a copied item is marked Modified.
                if (location.CommissioningDateTime.Year!=1940 &&
                    currentLocation!=null &&
                    currentLocation.CommissioningDateTime > location.CommissioningDateTime)
                {                    
                    location.Result = currentLocation.Result;
                    location.SensorUID = currentLocation.SensorUID;
                    location.ModifiedBy = currentLocation.ModifiedBy;
                    location.CommissioningDateTime = currentLocation.CommissioningDateTime;
                    location.TypeOfSensor = currentLocation.TypeOfSensor;
                    location.Modified = true;
                }
            }

            // Relay nodes follow the same rule, but TypeOfSensor is not copied for them.
            foreach (NGSensorLocation relayNode in RelayNodes)
            {
                NGSensorLocation currentRelayNode = iCurrentRoute.FindRelayNode(relayNode.ID);
                if (relayNode.CommissioningDateTime.Year!=1940 &&
                    currentRelayNode!=null &&
                    currentRelayNode.CommissioningDateTime > relayNode.CommissioningDateTime)
                {                    
                    relayNode.Result = currentRelayNode.Result;
                    relayNode.SensorUID = currentRelayNode.SensorUID;
                    relayNode.ModifiedBy = currentRelayNode.ModifiedBy;
                    relayNode.CommissioningDateTime = currentRelayNode.CommissioningDateTime;
                    relayNode.Modified = true;
                }
            }

            foreach (NGGateway gateway in Gateways)
            {
                NGGateway currentGateway = iCurrentRoute.FindGateway(gateway.ID);
                if (currentGateway!=null)
                {
                    // The gateway's date is first raised to its configuration timestamp in local
                    // time if that is later. A current gateway therefore wins only if it is newer
                    // than both.
                    if (gateway.Configuration.Timestamp.ToLocalTime() > gateway.CommissioningDateTime)
                    {
                        gateway.CommissioningDateTime = gateway.Configuration.Timestamp.ToLocalTime();
                    }
                    if (currentGateway.CommissioningDateTime > gateway.CommissioningDateTime)
                    {
                        gateway.Result = currentGateway.Result;
                        gateway.GatewayUID = currentGateway.GatewayUID;
                        gateway.ModifiedBy = currentGateway.ModifiedBy;
                        gateway.CommissioningDateTime = currentGateway.CommissioningDateTime;
                        gateway.Modified = true;
                    }
                }
            }
        }
    }
}
