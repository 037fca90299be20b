/*
 * Holds a mesh network's encryption key text and its PAN identifier.
 */
namespace NextGenerationDataService.Gateway
{
    public class NGMeshConfiguration
    {
        public string EncryptionKey { get; set; } = string.Empty;
        public uint PANID { get; set; }
    }
}
