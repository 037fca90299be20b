/*
 * Holds four NTP server addresses, each null by default, and two uint report settings for
 * adjustment and timeout.
 */
namespace NextGenerationDataService.Gateway
{
    public class NGNtpConfiguration
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public uint NtpReportAdjust { get; set; }
        public uint NtpReportTimeOut { get; set; }
    }
}
