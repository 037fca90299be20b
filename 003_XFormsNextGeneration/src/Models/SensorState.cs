namespace XFormsNextGeneration.Models
{
  using NextGenerationDataService;
  using System;

  /// <summary>
  /// Encapsulate logical state of 2.0 sensor
  /// </summary>
  public class SensorState
  {
    /// <summary>
    /// Unassigned hierarchy string
    /// </summary>
    private const string NOT_ASSIGNED = "---";

    /// <summary>
    /// Gets the sensor hardware identity
    /// </summary>
    public string UID { get; internal set;}

    /// <summary>
    /// Gets or sets the software version 
    /// </summary>
    public string SoftwareVersion { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the software version 
    /// </summary>
    public string FirmwareVersion { get; set; } = string.Empty;

    /// <summary>
    /// Gets the date and time the sensor was commissioned in current installation
    /// </summary>
    public DateTime CommissionedDateTime { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets the variant of the sensor
    /// </summary>
    public SensorAdvertBase.SensorSubType SensorVariant 
    { 
      get
      {
        if (DeviceInformation == null)
        {
          return SensorAdvertBase.SensorSubType.Unknown;
        }

        // This assumes that whenever DeviceInformation is set, its Advert is a SensorAdvertBase.
        return (DeviceInformation.Advert as SensorAdvertBase).SensorType;
      }
    }

    /// <summary>
    /// Gets the sensor identifier reported by a 1.0 sensor
    /// </summary>
    public int HierarchyID { get; set; } = 0;

    /// <summary>
    /// Gets the UUID that the software application constructed when commissioning the device
    /// </summary>
    public string DeviceUUID { get; internal set;}

    /// <summary>
    /// Gets the Hierarchy name to which the sensor has been assigned or --- if unassigned 
    /// </summary>
    public string HierarchyName 
    { 
      get
      {
        if (SensorLocation == null)
        {
          return NOT_ASSIGNED;
        }

        return SensorLocation.Name;
      }
    }

    /// <summary>
    /// Gets the parent hierarchy name or --- if unassigned
    /// </summary>
    public string ParentName 
    { 
      get
      {
        if (Asset == null)
        {
          return NOT_ASSIGNED;
        }

        return Asset.Name;
      }
    } 

    /// <summary>
    /// Gets or sets the encryption key for mesh sensors (v1)
    /// </summary>
    public string EncryptionKey { get; set; }

    /// <summary>
    /// Gets or sets the mesh network personal area network ID
    /// </summary>
    public uint MeshPANID { get; set; } = 0;

    /// <summary>
    /// Gets or sets the percent battery left if known or 255 if unknown
    /// </summary>
    public byte BatteryPercent { get; set; } = 0xFF;

    /// <summary>
    /// Gets or sets the potted BLE service characteristics
    /// </summary>
    public BLESensor BLEPayload { get; set; }

    /// <summary>
    /// Gets or sets the last read information advertised by the sensor
    /// </summary>
    public DeviceInfo DeviceInformation { get; set; }

    /// <summary>
    /// Gets or sets the highest (so furthest from root node) functional location 
    /// to which the sensor has been assigned or null if unassigned
    /// </summary>
    public NGFunctionalLocation FunctionalLocation { get; set; }

    /// <summary>
    /// Gets or sets the highest (so furthest from root node) asset to which the sensor 
    /// has been assigned or null if unassigned
    /// </summary>
    public NGAsset Asset { get; set; }

    /// <summary>
    /// Gets or sets the highest (so furthest from root node) sensor location to which the sensor 
    /// has been assigned or null if unassigned
    /// </summary>
    public NGSensorLocation SensorLocation { get; set; }

    /// <summary>
    /// Gets or sets what this node is; a sensor (so in particular a leaf node) or relay node 
    /// </summary>
    public NodeType Type { get; set; }

    /// <summary>
    /// RelayNode and LeafNode are both false when Type is None.
    /// </summary>
    public bool RelayNode { get => Type == NodeType.Relay; }

    public bool LeafNode { get => Type == NodeType.Leaf; }

    /// <summary>
    /// Gets the GUID identifier of the Gateway it is assigned to or 0 if unknown
    /// </summary>
    public int GatewayID { get; set; }

    public NGGateway Gateway { get; set; }

    public CommissioningResult CommissioningResult { get; set; }

    /// <summary>
    /// Constructs sensor state object to cache the result of reading from a sensor
    /// or long range advertisement 
    /// </summary>
    /// <param name="iUID">Unique identifier of the sensor</param>
    public SensorState(string iUID)
    {
      UID = iUID;
      FirmwareVersion = string.Empty;
      SoftwareVersion = string.Empty;
      CommissionedDateTime = DateTime.MinValue;
      Guid guid = Guid.Empty;
      EncryptionKey = guid.ToString();
      MeshPANID = 0;
      BatteryPercent = 0xFF;
    } 

    /// <summary>
    /// Determines if the sensor has a hierarchy location identifier in the database
    /// </summary>
    /// <returns>True if assigned</returns>
    public bool HasHierarchyAssignment()
    {
      // Only V1 and V2_NB_IoT sensors can report an assignment. Every other variant, including
      // Unknown, counts as unassigned.
      switch (SensorVariant)
      {
        case SensorAdvertBase.SensorSubType.V1:
          return HierarchyID != 0;

        case SensorAdvertBase.SensorSubType.V2_NB_IoT:
          return !string.IsNullOrEmpty(DeviceUUID);
      }

      return false;
    }

    /// <summary>
    /// Updates the state object with the read information from the sensor
    /// </summary>
    /// <param name="iBleSensor"></param>
    public void UpdateStateInfo(BLESensor iBleSensor)
    {
      // Versions and battery level are overwritten on every read, before the variant-specific
      // lookup runs.
      FirmwareVersion = iBleSensor.FirmwareRevision;
      SoftwareVersion = iBleSensor.SoftwareRevision;
      BatteryPercent = iBleSensor.BatteryLevel;

      switch (iBleSensor.SensorVariant)
      {
        case IMx1SensorTypes.MX1000:
          string macAddress = String.Empty;
          // For MX1000 sensors DeviceInformation must be set before this call. The MAC stays empty
          // when the advert is not a SensorAdvert.
          SensorAdvert advert = DeviceInformation.Advert as SensorAdvert;
          if (advert != null)
          {
            macAddress = MacAddressUtils.MacAddressAsString(advert.HardwareId, true);
          }

          // A configuration read over BLE takes precedence. The advertised virtual ID is used only
          // when no configuration has been read.
          if (iBleSensor.LastReadConfiguration != null)
          {
            var config = iBleSensor.LastReadConfiguration.Configuration2V1;

            // A missing configuration gives HierarchyID 0, which the checks below treat as
            // unassigned. Type then keeps its previous value.
            HierarchyID = (int)(config?.VIRTUALID ?? 0);
            if (config != null)
            {
              Type = BLESensor.InterpretNodeType(config.NODETYPE);
            }
          }
          else
          {
            var meshAdvert = DeviceInformation.Advert as SensorAdvert;
            if (meshAdvert != null)
            {
              HierarchyID = meshAdvert.VirtualID;

              var sensorLocation = Globals.Route.FindLocationById(HierarchyID, macAddress);

              if (sensorLocation != null)
              {
                // A location found by ID and MAC counts as a leaf only if it is also an MX1000
                // entry. Otherwise the type is cleared to None.
                if (sensorLocation.SensorVariant == IMx1SensorTypes.MX1000)
                {
                  Type = sensorLocation.TypeOfSensor;
                }
                else
                {
                  Type = NodeType.None;
                }
              }
              else if (Globals.Route.FindRelayNode(HierarchyID, macAddress) != null)
              {
                // The ID is tried as a relay node only when no sensor location matches it.
                Type = NodeType.Relay;
              }
            }
          }

          // Relay nodes are looked up among relay entries, not sensor locations, and they get no
          // asset or functional location.
          if (HierarchyID != 0 && Type != NodeType.Relay)
          {
            if (Globals.Route != null)
            {
              SensorLocation = Globals.Route.FindLocationById(HierarchyID, macAddress);
              if (SensorLocation != null)
              {
                // The hierarchy runs sensor location, then asset, then functional location. The
                // casts throw InvalidCastException if a parent is of another type.
                Asset = (NGAsset)SensorLocation?.Parent;
                FunctionalLocation = (NGFunctionalLocation)Asset?.Parent;
                Gateway = Globals.Route.FindGateway(SensorLocation != null ? SensorLocation.GatewayID : 0);
                CommissionedDateTime = SensorLocation.CommissioningDateTime;
              }
            }
          }
          else if (Type == NodeType.Relay)
          {
            SensorLocation = Globals.Route.FindRelayNode(HierarchyID, macAddress);

            if (SensorLocation != null)
            {
              var gateway = Globals.Route.FindGateway(SensorLocation.GatewayID);
              Gateway = gateway;
              CommissionedDateTime = SensorLocation.CommissioningDateTime;
            }
          }
          break;

        case IMx1SensorTypes.MX3000_5000_NB_IoT:
          // A sensor holding no configuration leaves LastReadConfiguration null.
          Phase1.Configuration2NBV1 config2nb = iBleSensor.LastReadConfiguration?.Configuration2NBV1;
          // DEVICEUUID is a protobuf ByteString decoded as UTF-8. A null configuration leaves
          // DeviceUUID null and skips the lookup.
          DeviceUUID = config2nb?.DEVICEUUID.ToStringUtf8();
          if (!String.IsNullOrEmpty(DeviceUUID))
          {
            SensorLocation =  Globals.Route.FindLocationByUUID(DeviceUUID);
          }
          break;
      }

      // NB-IoT reads never set HierarchyID, so they log nothing here unless an earlier read set
      // it.
      if (HierarchyID != 0)
      {
        if (SensorLocation != null)
        {
          Globals.Logger?.Add($"Sensor location identified: {SensorLocation.Name} from virtual ID {HierarchyID}");
        }
        else
        {
          Globals.Logger?.Add($"Sensor has virtual ID {HierarchyID} that does not belong to current database!");
        }
      }
    }

    internal bool Assigned()
    {
      // This checks that a location object was resolved. HasHierarchyAssignment only checks the
      // stored identifier.
      return SensorLocation != null;
    }
  }
}
