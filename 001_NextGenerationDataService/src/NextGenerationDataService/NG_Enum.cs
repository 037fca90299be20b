namespace NextGenerationDataService
{
	/// <summary>
	/// These numeric values are fixed; they may be stored or exchanged, so changing them can break
	/// compatibility.
	/// </summary>
	public enum NodeType
	{
		MeshNode = 0,
		LeafNode = 1,
		RelayNode = 2,
		RootNode = 3,
		// Other names used by the app for the same values; None marks a device not in the route.
		Mesh = MeshNode,
		Standard = MeshNode,
		Forwarder = MeshNode,
		Leaf = LeafNode,
		Relay = RelayNode,
		Measuring = RelayNode,
		None = 4
	}

    public enum CommissioningResult
    {
        NotDone = 0,
        Commissioned = 1,
        Decommissioned = 2,
        Fault =3,
        Updated = 4,
        Cancelled = 5,
        // Other names used by the app for the same values.
        Undefined = NotDone,
        undefined = NotDone,
        Unknown = NotDone,
        commissioned = Commissioned,
        Success = Commissioned,
        Successful = Commissioned,
        Assigned = Commissioned,
        Failed = Fault,
        AbortedByUser = Cancelled
    }

    public enum IMx1SensorTypes
    {
        Unknown = 0,
        V1 = 1,
        NB_IoT_V1 = 2,
        CalnoraRelayNode = 3,
        // Other names used by the app for the same variants.
        ILV = V1,
        MX1000 = V1,
        iMoniteo_Gen1 = V1,
        NBV = NB_IoT_V1,
        V2_NB_IoT = NB_IoT_V1,
        MX3000_5000_NB_IoT = NB_IoT_V1
    }
}
