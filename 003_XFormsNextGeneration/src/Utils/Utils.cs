/*
 * Small static helpers for display text: joining breadcrumb parts, and mapping a sensor variant to
 * its image resource name and device name string.
 */
using NextGenerationDataService;
using System.Collections.Generic;
using System.Linq;

namespace XFormsNextGeneration.Utils
{
    public static class Utils
    {
        public static string BuildBreadcrumb(params string[] args)
        {
            var ret = new List<string>();

            foreach (var s in args)
            {
                // Null and empty parts are dropped, so ("Site", "", null, "Pump") gives "Site /
                // Pump", and no parts at all give an empty string.
                if (!string.IsNullOrEmpty(s))
                    ret.Add(s);
            }

            return string.Join(" / ", ret);
        }

        public static string ImageResourceBySensorVariant(IMx1SensorTypes sensorVariant)
        {
            switch(sensorVariant)
            {
                case IMx1SensorTypes.V1:
                    // Returns a resource name string, not an image;
                    // ListIconResourceBySensorVariant maps the same two variants to the same
                    // names.
                    return "XFormsNextGeneration.Resources.mesh_node.svg";
                case IMx1SensorTypes.V2_NB_IoT:
                    return "XFormsNextGeneration.Resources.relay_node.svg";
                // Unlisted variants give an empty string, so callers must handle a missing image.
                default:
                    return string.Empty;
            }
        }

        public static string ListIconResourceBySensorVariant(IMx1SensorTypes sensorVariant)
        {
            switch (sensorVariant)
            {
                case IMx1SensorTypes.V1:
                    return "XFormsNextGeneration.Resources.mesh_node.svg";
                case IMx1SensorTypes.V2_NB_IoT:
                    return "XFormsNextGeneration.Resources.relay_node.svg";
                default:
                    return string.Empty;
            }
        }

        public static string DeviceNameBySensorVariant(IMx1SensorTypes sensorVariant)
        {
            switch (sensorVariant)
            {
                case IMx1SensorTypes.V1:
                    return Resources.IMX1_V1;
                case IMx1SensorTypes.V2_NB_IoT:
                    return Resources.IMX1_NB_IOT;
                // Any other variant gets an empty name rather than a fallback label.
                default:
                    return string.Empty;
            }
        }
    }
}
