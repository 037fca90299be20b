/*
 * Models an asset node of the route tree that owns a list of sensor locations and reports counts
 * of them, each count asking IsCommissioned of every location. The modified flag is not stored
 * here: it reads true when any sensor location is modified, and setting it pushes the value down
 * to every location.
 */
using System.Collections.Generic;

namespace NextGenerationDataService
{
    /// <summary>An asset (machine) under a functional location, holding its sensor locations.</summary>
    public class NGAsset : NGBase
    {
        public List<NGSensorLocation> SensorLocations { get; } = new List<NGSensorLocation>();

        public NGAsset(NGBase iParent, int iID, string iName) : base(iParent, iID, iName)
        {
        }

        public bool ContainsNonCommissionedSensors()
        {
            return this.NumberOfNonCommissionedSensors() != 0;
        }

        public int NumberOfSensors()
        {
            return this.SensorLocations.Count;
        }

        public int NumberOfNonCommissionedSensors()
        {
            return this.SensorLocations.FindAll(s => !s.IsCommissioned()).Count;
        }

        public int NumberOfCommissionedSensors()
        {
            // For example, 5 locations with 2 not commissioned give 5 - 2 = 3.
            return this.NumberOfSensors() - this.NumberOfNonCommissionedSensors();
        }

        protected override bool GetModified()
        {
            // Exists is false on an empty list, so an asset without sensor locations reads as
            // unmodified even just after Modified was set to true.
            return this.SensorLocations.Exists(s => s.Modified);
        }

        protected override void SetModified(bool value)
        {
            foreach (NGSensorLocation s in this.SensorLocations)
            {
                s.Modified = value;
            }
        }
    }
}
