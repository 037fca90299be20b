/*
 * Wraps one selectable source object for a list row and derives the row's text, colours, icon and
 * whether it can be chosen. Source may be a functional location, an asset, a sensor location, a
 * gateway, a general selector or any other object, and each property switches on that type.
 * IsAssigned is the central rule and most other properties read it. A row counts as taken once all
 * of its sensors or relays are commissioned, unless the current device is already one of them.
 */
using NextGenerationDataService;
using Xamarin.Forms;
using XFormsNextGeneration.Utils;

namespace XFormsNextGeneration.Models.UI
{
    public class LocationSelectListViewObject
    {
        private const string NEXT_ARROW = "➔";
        /// <summary>
        /// Optional, and when it is null the current-device exception in IsAssigned is skipped.
        /// </summary>
        private readonly DeviceInfo _deviceInfo;
        /// <summary>
        /// When it is set and the row is assigned, it selects a variant-specific icon in place of
        /// the arrow.
        /// </summary>
        private readonly IMx1SensorTypes? _sensorVariant;

        public object Source { get; internal set; }

        public LocationSelectListViewObject(object iSource, DeviceInfo iDeviceInfo, IMx1SensorTypes? sensorVariant = null)
        {
            Source = iSource;
            _deviceInfo = iDeviceInfo;
            _sensorVariant = sensorVariant;
        }

        public bool IsAssigned
        {
            get
            {
                if (Source is NGFunctionalLocation location)
                {
                    // A location with any non-commissioned sensor stays open. A fully commissioned
                    // one is opened again when the device's SuperShortId matches one of its sensor
                    // UIDs, so the row stays selectable for the device already placed there.
                    var isAssigned = location.NumberOfNonCommissionedSensors() == 0;
                    if (isAssigned && _deviceInfo != null && location.Sensors().Exists(s => s.SensorUID == _deviceInfo.SuperShortId))
                    {
                        isAssigned = false;
                    }
                    return isAssigned;
                }
                if (Source is NGAsset asset)
                {
                    var isAssigned = asset.NumberOfNonCommissionedSensors() == 0;
                    if (isAssigned && _deviceInfo != null && asset.SensorLocations.Exists(s => s.SensorUID == _deviceInfo.SuperShortId))
                    {
                        isAssigned = false;
                    }
                    return isAssigned;
                }
                if (Source is NGSensorLocation sensor)
                {
                    // For a single sensor location the test uses its own commissioning state and
                    // UID instead of a count.
                    var isAssigned = sensor.IsCommissioned();
                    if (isAssigned && _deviceInfo != null && sensor.SensorUID == _deviceInfo.SuperShortId)
                    {
                        isAssigned = false;
                    }
                    return isAssigned;
                }
                if (Source is NGGateway gateway)
                {
                    // As for locations: assigned once no relay is left to commission (it read "none commissioned")
                    var isAssigned = gateway.NumberOfCommissionedRelays() == gateway.RelayNodes().Count;
                    // A gateway with no relay nodes counts as assigned, because zero commissioned
                    // relays equals zero relays.
                    if (isAssigned && _deviceInfo != null && gateway.RelayNodes().Exists(r => r.SensorUID == _deviceInfo.SuperShortId))
                    {
                        isAssigned = false;
                    }
                    return isAssigned;
                }
                // Any other source, a GeneralSelector included, is never assigned and so is always
                // selectable.
                return false;
            }
        }
        public string LocationName
        {
            get
            {
                if (Source is NGFunctionalLocation location)
                {
                    return location.Name;
                }
                else if (Source is NGAsset asset)
                {
                    return asset.Name;
                }
                else if (Source is NGSensorLocation sensor)
                {
                    return sensor.Name;
                }
                else if (Source is NGGateway gateway)
                {
                    return gateway.Name;
                }
                else if (Source is GeneralSelector generalSelector)
                {
                    return generalSelector.Name;
                }
                // Fallback for any other type; a null Source throws here.
                return Source.ToString();
            }
        }

        public string Location
        {
            get
            {
                // The null-conditional access yields null, not an empty string, when the gateway
                // has no configuration or the sensor has no commissioning data.
                if (Source is NGGateway gateway)
                {
                    return gateway.Configuration?.LocationString;
                }

                if (Source is NGSensorLocation sensorLocation && sensorLocation.TypeOfSensor == NodeType.Standard)
                {
                    return sensorLocation.CommissioningData?.LocationString;
                }

                return "";
            }
        }
        /// <summary>
        /// True exactly in the cases where Location can return text, so the subtitle is hidden for
        /// every other source.
        /// </summary>
        public bool SubtitleIsVisible
        {
            get
            {
                if (Source is NGGateway)
                {
                    return true;
                }

                if (Source is NGSensorLocation sensorLocation && sensorLocation.TypeOfSensor == NodeType.Standard)
                {
                    return true;
                }

                return false;
            }
        }
        public string AssignmentOrArrowName
        {
            get
            {
                // A commissioned sensor shows its UID, and a general selector shows its secondary
                // text.
                if (Source is NGSensorLocation sensorLocation)
                {
                    return sensorLocation.IsCommissioned() ? sensorLocation.SensorUID : "";
                }
                if (Source is GeneralSelector generalSelector)
                {
                    return generalSelector.Secondary;
                }

                return IsAssigned ? string.Empty : "";
            }
        }

        public Color ListViewItemColour
        {
            get
            {
                // Assigned rows are greyed with the Dark38 application resource; the keys used
                // here must exist in Application.Current.Resources or the indexer throws.
                return IsAssigned ? (Color)Application.Current.Resources["Dark38"] : Color.Black;
            }
        }

        public Color ListViewItemLocationColour
        {
            get
            {
                return IsAssigned ? (Color)Application.Current.Resources["Dark38"] : (Color)Application.Current.Resources["Dark70"];
            }
        }

        public bool CanMoveOn()
        {
            return !IsAssigned;
        }

        /// <summary>
        /// Returns an embedded SVG resource name: a variant icon for an assigned row with a known
        /// variant, and the arrow for every other row.
        /// </summary>
        public string ImageResouceId
        {
            get
            {
                if (IsAssigned && _sensorVariant != null)
                {
                    return Utils.Utils.ListIconResourceBySensorVariant(_sensorVariant.Value);
                }
                return "XFormsNextGeneration.Resources.baseline-keyboard_arrow_right-24px.svg";
            }
        }
    }
}
