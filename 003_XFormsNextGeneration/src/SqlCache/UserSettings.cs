using System;
using SQLite;

namespace SqlCache
{
    /// <summary>
    /// The app's own settings on this phone (one row): its id towards the brokers, the admin
    /// password of the settings pages, the remembered user and the state of the last sign-in.
    /// </summary>
    public class UserSettings
    {
        /// <summary>A sign-in stays valid this long after the last login or refresh.</summary>
        public static readonly TimeSpan LoginValidityPediod = TimeSpan.FromMinutes(15);

        [PrimaryKey]
        public int ID { get; set; }

        public Guid ApplicationID { get; set; }

        public string AdminPassword { get; set; } = string.Empty;

        public bool RememberUser { get; set; }

        public string LastUser { get; set; } = string.Empty;

        public bool UserLoggedIn { get; set; }

        public DateTime LastLoginTime { get; set; } = DateTime.MinValue;

        [Ignore]
        public TimeSpan SessionRemaining
        {
            get
            {
                TimeSpan remaining = LastLoginTime == DateTime.MinValue ? TimeSpan.Zero : LastLoginTime + LoginValidityPediod - DateTime.Now;
                return remaining < TimeSpan.Zero ? TimeSpan.Zero : remaining;
            }
        }

        [Ignore]
        public bool SessionExpired => SessionRemaining == TimeSpan.Zero;

        public string FormattedTimeSinceLastLogin()
        {
            return LastLoginTime == DateTime.MinValue ? string.Empty : FormattedTimeSpan(DateTime.Now - LastLoginTime);
        }

        /// <summary>Hours and minutes, e.g. "1 h 05 min", or "15 min" under an hour.</summary>
        public string FormattedTimeSpan(TimeSpan iSpan)
        {
            if (iSpan < TimeSpan.Zero)
                iSpan = TimeSpan.Zero;
            int hours = (int)iSpan.TotalHours;
            return hours > 0 ? $"{hours} h {iSpan.Minutes:00} min" : $"{iSpan.Minutes} min";
        }
    }
}
