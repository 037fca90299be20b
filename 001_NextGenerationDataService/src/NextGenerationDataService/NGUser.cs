/*
 * Holds a user's profile, access rights, session and preference settings. The constructor sets
 * strings to empty and dates to DateTime.MinValue, and turns on Logging and Metric while the other
 * flags stay false. SessionExpired compares the current local time with SessionExpires, so a new
 * user's session reads as expired until SessionExpires is set.
 */
using System;

namespace NextGenerationDataService
{
    public class NGUser
    {
        public Guid UserID { get; set; }
        public string UserName { get; set; }
        public string FullName { get; set; }
        public string RoleName { get; set; }
        public string Email { get; set; }
        public ulong AccessRights { get; set; }
        public string CompanyName { get; set; }
        public string SessionID { get; set; }
        public DateTime SessionExpires { get; set; }
        public string PasswordHash { get; set; }
        public bool Logging { get; set; }
        public bool DailyLog { get; set; }
        public bool OfflineCommissioning { get; set; }
        public bool OfflineCommissioningBannerOpen { get; set; }
        public bool Metric { get; set; }
        public DateTime ReportLastCleared { get; set; }
        public DateTime ReportLastClearedFrom { get; set; }

        public NGUser(Guid iUserID)
        {
            this.UserID = iUserID;
            this.UserName = string.Empty;
            this.FullName = string.Empty;
            this.RoleName = string.Empty;
            this.Email = string.Empty;
            this.CompanyName = string.Empty;
            this.SessionID = string.Empty;
            this.SessionExpires = System.DateTime.MinValue;
            this.PasswordHash = string.Empty;
            this.Metric = true;
            this.Logging = true;
            this.ReportLastCleared = System.DateTime.MinValue;
            this.ReportLastClearedFrom = System.DateTime.MinValue;
        }

        /// <summary>
        /// Expired means strictly later than SessionExpires. DateTime comparison ignores Kind, so
        /// SessionExpires has to hold a local time for the comparison to line up.
        /// </summary>
        public bool SessionExpired()
        {
            return System.DateTime.Now > SessionExpires;
        }
    }
}
