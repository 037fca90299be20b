namespace NextGenerationDataService
{
    /// <summary>A file attached to a node of the route (e.g. a commissioning report PDF).</summary>
    public class NGAttachment
    {
        public int NodeID { get; set; }
        public string FileName { get; set; } = string.Empty;
        public System.DateTime FileDateTimeUTC { get; set; } = System.DateTime.UtcNow;
        public string FileType { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Signature { get; set; } = string.Empty;
        public byte[] Content { get; set; } = new byte[0];

        public NGAttachment(int iNodeID)
        {
            this.NodeID = iNodeID;
        }
    }
}
