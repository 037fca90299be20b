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
		RootNode = 3
	}

    public enum CommissioningResult
    {
        NotDone = 0,
        Commissioned = 1,
        Decommissioned = 2,
        Fault =3
    }

    public enum IMx1SensorTypes
    {
        Unknown = 0,
        V1 = 1,
        NB_IoT_V1 = 2
    }
}
