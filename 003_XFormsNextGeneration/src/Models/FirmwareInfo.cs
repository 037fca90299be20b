using System;

namespace XFormsNextGeneration.Models
{
    /// <summary>The metadata the backend sends (as JSON) for a firmware image it holds.</summary>
    public class FirmwareInfo
    {
        public string Version { get; set; }
    }
}

namespace XFormsNextGeneration.ExtensionMethods
{
    using XFormsNextGeneration.Models;

    public static class FirmwareInfoExtensions
    {
        /// <summary>The metadata's version, or null when it is missing or not a version.</summary>
        public static Version FirmwareVersion(this FirmwareInfo iInfo)
        {
            return Version.TryParse(iInfo?.Version, out Version version) ? version : null;
        }
    }
}
