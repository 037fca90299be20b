namespace NextGenerationDataService
{
    /// <summary>
    /// One node of the route tree (route, functional location, asset, sensor location, gateway):
    /// its ID, name and parent. Modified reads and writes through GetModified/SetModified, which
    /// containers override to look at their children.
    /// </summary>
    public abstract class NGBase
    {
        /// <summary>Levels of the tree; names written after "=" are other names for the same level.</summary>
        public enum Layers
        {
            BaseLevel,
            Country,
            Area,
            Plant,
            Route,
            FunctionalLocation,
            ProcessUnit = FunctionalLocation,
            FUNCTIONAL_LOCATION = FunctionalLocation,
            Asset,
            SensorLocation,
            SensorTag = SensorLocation,
            Gateways,
            Gateway,
            ProcessCell = Gateway,
            GATEWAY = Gateway
        }

        private bool _modified;

        public int ID { get; set; }
        public string Name { get; set; }
        public NGBase Parent { get; set; }

        /// <summary>Names from the top of the tree down to this node, joined by "/".</summary>
        public string Path
        {
            get { return Parent == null ? Name : Parent.Path + "/" + Name; }
        }

        public bool Modified
        {
            get { return GetModified(); }
            set { SetModified(value); }
        }

        protected NGBase(NGBase iParent, int iID, string iName)
        {
            Parent = iParent;
            ID = iID;
            Name = iName;
        }

        protected virtual bool GetModified()
        {
            return _modified;
        }

        protected virtual void SetModified(bool value)
        {
            _modified = value;
        }
    }
}
