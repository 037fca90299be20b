namespace NextGenerationDataService
{
    /// <summary>A route as it stands in a commissioning report.</summary>
    public class NGReport : NGRoute
    {
        public NGReport(System.Guid iUserID) : base(iUserID)
        {
        }
    }
}
