/*
 * Groups assets under a functional location of the route tree. Its counts come from Sensors(),
 * which builds a new flat list of every asset's sensor locations on each call. Like NGAsset, it
 * keeps no modified flag of its own: it reads true when any asset reads true, and setting it
 * cascades through the assets down to their sensor locations.
 */
using System.Collections.Generic;

namespace NextGenerationDataService
{
    /// <summary>A functional location of the route: a named group of assets.</summary>
    public class NGFunctionalLocation : NGBase
    {
        public List<NGAsset> Assets { get; } = new List<NGAsset>();

        public NGFunctionalLocation(NGBase iParent, int iID, string iName) : base(iParent, iID, iName)
        {
        }

        /// <summary>The sensor locations of all its assets, in order.</summary>
        public List<NGSensorLocation> Sensors()
        {
            List<NGSensorLocation> result = new List<NGSensorLocation>();
            foreach (NGAsset asset in this.Assets)
            {
                result.AddRange(asset.SensorLocations);
            }
            return result;
        }

        public int NumberOfSensors()
        {
            return this.Sensors().Count;
        }

        public int NumberOfNonCommissionedSensors()
        {
            return this.Sensors().FindAll(s => !s.IsCommissioned()).Count;
        }

        protected override bool GetModified()
        {
            // With no assets this is false, and setting true changes nothing.
            return this.Assets.Exists(a => a.Modified);
        }

        protected override void SetModified(bool value)
        {
            foreach (NGAsset asset in this.Assets)
            {
                asset.Modified = value;
            }
        }
    }
}
