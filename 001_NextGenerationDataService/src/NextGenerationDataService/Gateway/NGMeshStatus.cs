/*
 * Holds the mesh root node's IPv6 address as text, empty by default.
 */
namespace NextGenerationDataService.Gateway
{
    public class NGMeshStatus
    {
        public string RootNodeIPv6Address { get; set; } = "";
    }
}
