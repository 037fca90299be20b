/*
 * Keeps the app's offline data in one SQLite file, reached through a lazily created singleton.
 * Public calls do their database work under one lock, and the Db property opens the file on first
 * use if CreateDatabase has not run. Sessions, routes, reports and firmware rows are keyed by
 * broker URL, port and a user name or user id, found with parameterized queries. Their payloads
 * are byte arrays that ProtobufConverter or ReportActions write and read back. Settings live in a
 * single row created with a new application id, which a reset keeps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NextGenerationDataService;
using SQLite;
using Xamarin.Essentials;

namespace SqlCache
{
    /// <summary>
    /// The app's local store, a SQLite file in the app's data folder: the broker endpoints, the
    /// app's settings, and per broker (URL and port) and user the last session, route,
    /// commissioning report and downloaded firmware, so that work can go on offline.
    /// </summary>
    public class PersistentStorage
    {
        /// <summary>
        /// Joined to the app data folder in DatabasePath.
        /// </summary>
        public const string DATABASE_FILE_NAME = "XFormsNextGeneration.db3";

        /// <summary>
        /// Lazy's default mode is thread-safe, so only one instance is made even if Instance is
        /// first read from two threads at once.
        /// </summary>
        private static readonly Lazy<PersistentStorage> _instance = new Lazy<PersistentStorage>(() => new PersistentStorage());
        /// <summary>
        /// Serializes every use of _db; Monitor locks are reentrant, so Db calling CreateDatabase,
        /// or ClearAllSetttings calling GetUserSetting, while the lock is held does not deadlock.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Null until CreateDatabase succeeds, and null again after CloseDatabase.
        /// </summary>
        private SQLiteConnection _db;

        public static PersistentStorage Instance => _instance.Value;

        /// <summary>Where progress and faults of the store are written.</summary>
        public Action<string> LoggerDelegate { get; set; }

        /// <summary>
        /// Read without the lock, so it reports only the state at the moment of the call.
        /// </summary>
        public bool DatabaseCreated => _db != null;

        public static string DatabasePath => Path.Combine(FileSystem.AppDataDirectory, DATABASE_FILE_NAME);

        /// <summary>
        /// One row per broker URL, port and user name, as FindSession matches them. User holds the
        /// serialized user, while the flag and date columns hold the settings
        /// CopyNonBackendSettings puts back.
        /// </summary>
        private class UserSession
        {
            /// <summary>
            /// Assigned by SQLite on insert; Update later finds the row by this key.
            /// </summary>
            [PrimaryKey, AutoIncrement]
            public int ID { get; set; }
            [Indexed]
            public string BrokerURL { get; set; }
            public int Port { get; set; }
            public string UserName { get; set; }
            public Guid UserID { get; set; }
            /// <summary>The user as the backend sends it (ProtobufConverter's user buffer).</summary>
            public byte[] User { get; set; }
            public bool Logging { get; set; }
            public bool DailyLog { get; set; }
            public bool OfflineCommissioning { get; set; }
            public bool OfflineCommissioningBannerOpen { get; set; }
            public bool Metric { get; set; }
            public DateTime ReportLastCleared { get; set; }
            public DateTime ReportLastClearedFrom { get; set; }
        }

        /// <summary>
        /// One row per broker URL, port and user id, as FindRoute matches them; Route is the
        /// serialized route.
        /// </summary>
        private class StoredRoute
        {
            [PrimaryKey, AutoIncrement]
            public int ID { get; set; }
            [Indexed]
            public string BrokerURL { get; set; }
            public int Port { get; set; }
            public Guid UserID { get; set; }
            public byte[] Route { get; set; }
        }

        /// <summary>
        /// One row per broker URL, port and user id, as FindReport matches them; Report is the
        /// ReportActions byte form.
        /// </summary>
        private class StoredReport
        {
            [PrimaryKey, AutoIncrement]
            public int ID { get; set; }
            [Indexed]
            public string BrokerURL { get; set; }
            public int Port { get; set; }
            public Guid UserID { get; set; }
            public byte[] Report { get; set; }
        }

        /// <summary>
        /// DeviceType and FirmwareType hold the int values of the NGFirmware enums, cast back in
        /// GetFirmware.
        /// </summary>
        private class StoredFirmware
        {
            [PrimaryKey, AutoIncrement]
            public int ID { get; set; }
            [Indexed]
            public string BrokerURL { get; set; }
            public int Port { get; set; }
            public Guid UserID { get; set; }
            public int DeviceType { get; set; }
            public int FirmwareType { get; set; }
            public string FirmwareName { get; set; }
            /// <summary>
            /// Stored as text so that a missing version can be NULL; DeleteFirmware compares it
            /// with IS to match such rows.
            /// </summary>
            public string FirmwareVersion { get; set; }
            public byte[] Image { get; set; }
        }

        /// <summary>
        /// Private, so Instance is the only way to get the store.
        /// </summary>
        private PersistentStorage()
        {
        }

        public void Log(string iMessage)
        {
            // Does nothing while no delegate is set.
            LoggerDelegate?.Invoke(iMessage);
        }

        /// <summary>
        /// Opens (or makes) the database file and its tables; the settings row is made on first use
        /// with a new application id. False when the file cannot be opened.
        /// </summary>
        public bool CreateDatabase()
        {
            lock (_lock)
            {
                // A second call returns true without reopening the file.
                if (_db != null)
                    return true;
                try
                {
                    // sqlite-net's default flags create the file when it does not exist yet.
                    var db = new SQLiteConnection(DatabasePath);
                    // CreateTable makes a missing table or adds missing columns to an existing
                    // one, so stored rows survive added properties.
                    db.CreateTable<ServerEndpoint>();
                    db.CreateTable<UserSettings>();
                    db.CreateTable<UserSession>();
                    db.CreateTable<StoredRoute>();
                    db.CreateTable<StoredReport>();
                    db.CreateTable<StoredFirmware>();
                    // Ensures the single settings row that GetUserSetting reads with First;
                    // without it First would throw.
                    if (db.Table<UserSettings>().Count() == 0)
                        db.Insert(new UserSettings { ApplicationID = Guid.NewGuid() });
                    // Set only after every table succeeded, so a failure leaves _db null and the
                    // next call tries again.
                    _db = db;
                    Log($"Database opened: {DatabasePath}");
                    return true;
                }
                catch (Exception e)
                {
                    Log($"Unable to create database {DatabasePath}: {e.Message}");
                    return false;
                }
            }
        }

        /// <summary>Closes the file; the next CreateDatabase opens it again.</summary>
        public void CloseDatabase()
        {
            lock (_lock)
            {
                _db?.Close();
                _db = null;
            }
        }

        private SQLiteConnection Db
        {
            get
            {
                // Opens the file on demand after CloseDatabase or before any CreateDatabase; if
                // that fails, callers get InvalidOperationException instead of a null reference.
                if (_db == null && !CreateDatabase())
                    throw new InvalidOperationException("The database could not be opened");
                return _db;
            }
        }

        #region Endpoints
        public List<ServerEndpoint> GetConnections(bool iListToLog)
        {
            List<ServerEndpoint> result;
            lock (_lock)
                result = Db.Table<ServerEndpoint>().OrderBy(e => e.ID).ToList();

            // Logging runs after the lock is released, so the listing does not hold up other
            // callers.
            if (iListToLog)
            {
                Log($"{result.Count} end point(s) stored");
                foreach (var endpoint in result)
                    Log($"End point {endpoint.ID}: '{endpoint.FriendlyName}' {endpoint.URL}:{endpoint.Port} TLS {endpoint.UseTLS}{(endpoint.Selected ? " (selected)" : string.Empty)}");
            }

            return result;
        }

        /// <summary>The first endpoint stored becomes the selected one.</summary>
        public int AddConnection(ServerEndpoint iEndpoint)
        {
            lock (_lock)
            {
                // When no stored endpoint is selected, including an empty table, the caller's
                // object is marked selected before it is inserted.
                if (!Db.Table<ServerEndpoint>().Any(e => e.Selected))
                    iEndpoint.Selected = true;
                // Insert returns the number of rows added, 1 on success, not the new key.
                return Db.Insert(iEndpoint);
            }
        }

        public int UpdateConnection(ServerEndpoint iEndpoint)
        {
            lock (_lock)
                return Db.Update(iEndpoint);
        }

        public int DeleteConnection(ServerEndpoint iEndpoint)
        {
            lock (_lock)
                return Db.Delete<ServerEndpoint>(iEndpoint.ID);
        }
        #endregion

        #region Settings
        public UserSettings GetUserSetting()
        {
            lock (_lock)
                return Db.Table<UserSettings>().First();
        }

        public int UpdateUserSetting(UserSettings iSettings)
        {
            lock (_lock)
                return Db.InsertOrReplace(iSettings);
        }

        /// <summary>
        /// Resets the app: sessions, routes, reports, firmware and settings go (the app keeps its
        /// id), and the endpoints too unless they are to be kept.
        /// </summary>
        public void ClearAllSetttings(bool iKeepMonitors)
        {
            lock (_lock)
            {
                // Read before the transaction so the id outlives the deletion of the settings row.
                var applicationId = GetUserSetting().ApplicationID;
                // Every delete and the reinsert commit together, or all roll back if one throws.
                Db.RunInTransaction(() =>
                {
                    Db.DeleteAll<UserSession>();
                    Db.DeleteAll<StoredRoute>();
                    Db.DeleteAll<StoredReport>();
                    Db.DeleteAll<StoredFirmware>();
                    Db.DeleteAll<UserSettings>();
                    // The new row carries only the old application id; every other setting takes
                    // its default.
                    Db.Insert(new UserSettings { ApplicationID = applicationId });
                    if (!iKeepMonitors)
                        Db.DeleteAll<ServerEndpoint>();
                });
            }
            Log(iKeepMonitors ? "Settings cleared; end points kept" : "Settings and end points cleared");
        }
        #endregion

        #region User sessions
        private UserSession FindSession(string iBrokerURL, int iPort, string iUserName)
        {
            // FirstOrDefault gives null when no row matches; the values are bound as parameters,
            // not pasted into the SQL.
            return Db.Query<UserSession>("SELECT * FROM UserSession WHERE BrokerURL = ? AND Port = ? AND UserName = ?", iBrokerURL, iPort, iUserName).FirstOrDefault();
        }

        private static void CopyToSession(UserSession iSession, string iBrokerURL, int iPort, NGUser iUser)
        {
            iSession.BrokerURL = iBrokerURL;
            iSession.Port = iPort;
            iSession.UserName = iUser.UserName;
            iSession.UserID = iUser.UserID;
            // The whole user is serialized, and the settings below are also copied into their own
            // columns.
            iSession.User = ProtobufConverter.WriteUserToBuffer(iUser);
            iSession.Logging = iUser.Logging;
            iSession.DailyLog = iUser.DailyLog;
            iSession.OfflineCommissioning = iUser.OfflineCommissioning;
            iSession.OfflineCommissioningBannerOpen = iUser.OfflineCommissioningBannerOpen;
            iSession.Metric = iUser.Metric;
            iSession.ReportLastCleared = iUser.ReportLastCleared;
            iSession.ReportLastClearedFrom = iUser.ReportLastClearedFrom;
        }

        /// <summary>
        /// Copies in the opposite direction to CopyToSession: stored values overwrite whatever the
        /// user object already held.
        /// </summary>
        private static void CopyNonBackendSettings(UserSession iSession, NGUser iUser)
        {
            iUser.Logging = iSession.Logging;
            iUser.DailyLog = iSession.DailyLog;
            iUser.OfflineCommissioning = iSession.OfflineCommissioning;
            iUser.OfflineCommissioningBannerOpen = iSession.OfflineCommissioningBannerOpen;
            iUser.Metric = iSession.Metric;
            iUser.ReportLastCleared = iSession.ReportLastCleared;
            iUser.ReportLastClearedFrom = iSession.ReportLastClearedFrom;
        }

        public bool UserSessionExists(string iBrokerURL, int iPort, string iUserName)
        {
            lock (_lock)
                return FindSession(iBrokerURL, iPort, iUserName) != null;
        }

        /// <summary>The stored session, or null when it could not be stored.</summary>
        public object AddUserSession(string iBrokerURL, int iPort, NGUser iUser)
        {
            try
            {
                var session = new UserSession();
                // Serialization runs before the lock is taken; a null user throws here and is
                // logged through iUser?.UserName without a second exception.
                CopyToSession(session, iBrokerURL, iPort, iUser);
                // Nothing here checks for an existing row; UpdateUserSession is the path for a
                // session already stored.
                lock (_lock)
                    return Db.Insert(session) == 1 ? session : null;
            }
            catch (Exception e)
            {
                Log($"Unable to store the session of {iUser?.UserName}: {e.Message}");
                return null;
            }
        }

        public int UpdateUserSession(string iBrokerURL, int iPort, NGUser iUser)
        {
            try
            {
                lock (_lock)
                {
                    var session = FindSession(iBrokerURL, iPort, iUser.UserName);
                    // Returns 0 rows changed when nothing is stored, so a first sign-in needs
                    // AddUserSession.
                    if (session == null)
                        return 0;
                    CopyToSession(session, iBrokerURL, iPort, iUser);
                    return Db.Update(session);
                }
            }
            catch (Exception e)
            {
                Log($"Unable to update the session of {iUser?.UserName}: {e.Message}");
                return 0;
            }
        }

        /// <summary>The user last signed in to this broker under this name, or null.</summary>
        public NGUser GetUserSession(string iBrokerURL, int iPort, string iUserName)
        {
            UserSession session;
            lock (_lock)
                session = FindSession(iBrokerURL, iPort, iUserName);
            // Deserialization runs after the lock is released.
            if (session == null)
                return null;

            try
            {
                NGUser user = ProtobufConverter.ReadUserFromBuffer(session.User);
                // The stored columns win over the same settings inside the serialized user.
                CopyNonBackendSettings(session, user);
                return user;
            }
            catch (Exception e)
            {
                // A blob that cannot be read gives null, the same as no stored session.
                Log($"Unable to read the session of {iUserName}: {e.Message}");
                return null;
            }
        }

        /// <summary>
        /// Puts the settings that the backend does not keep (logging, offline commissioning, units,
        /// report clearing) from the stored session into the user; a user never stored keeps his.
        /// </summary>
        public bool ReadNonBackendUserSettings(string iBrokerURL, int iPort, NGUser iUser)
        {
            UserSession session;
            lock (_lock)
                session = FindSession(iBrokerURL, iPort, iUser.UserName);
            // The user keeps its own values and the caller gets false.
            if (session == null)
                return false;
            CopyNonBackendSettings(session, iUser);
            return true;
        }
        #endregion

        #region Routes
        private StoredRoute FindRoute(string iBrokerURL, int iPort, Guid iUserID)
        {
            return Db.Query<StoredRoute>("SELECT * FROM StoredRoute WHERE BrokerURL = ? AND Port = ? AND UserID = ?", iBrokerURL, iPort, iUserID).FirstOrDefault();
        }

        public bool RouteExists(string iBrokerURL, int iPort, Guid iUserID)
        {
            lock (_lock)
                return FindRoute(iBrokerURL, iPort, iUserID) != null;
        }

        public int AddRoute(string iBrokerURL, int iPort, NGRoute iRoute)
        {
            // A null route stores nothing and reports 0 rows.
            if (iRoute == null)
                return 0;
            try
            {
                // Keyed by the arguments plus the route's own UserID, while UpdateRoute searches
                // by the route's BrokerURL and BrokerPort, so those must equal iBrokerURL and
                // iPort for a later update to find this row.
                var stored = new StoredRoute { BrokerURL = iBrokerURL, Port = iPort, UserID = iRoute.UserID, Route = ProtobufConverter.WriteRouteToBuffer(iRoute) };
                lock (_lock)
                    return Db.Insert(stored);
            }
            catch (Exception e)
            {
                Log($"Unable to store the route: {e.Message}");
                return 0;
            }
        }

        /// <summary>Replaces the stored route of the route's own broker and user.</summary>
        public int UpdateRoute(NGRoute iRoute)
        {
            try
            {
                lock (_lock)
                {
                    // Uses the route's own broker, port and user, not separate arguments.
                    var stored = FindRoute(iRoute.BrokerURL, iRoute.BrokerPort, iRoute.UserID);
                    if (stored == null)
                        return 0;
                    stored.Route = ProtobufConverter.WriteRouteToBuffer(iRoute);
                    return Db.Update(stored);
                }
            }
            catch (Exception e)
            {
                Log($"Unable to update the route: {e.Message}");
                return 0;
            }
        }

        public NGRoute GetRoute(string iBrokerURL, int iPort, Guid iUserID)
        {
            StoredRoute stored;
            lock (_lock)
                stored = FindRoute(iBrokerURL, iPort, iUserID);
            // Broker, port and user id are passed along with the blob; an exception from
            // ReadRouteFromBuffer reaches the caller, unlike in GetUserSession.
            return stored == null ? null : ProtobufConverter.ReadRouteFromBuffer(stored.Route, iBrokerURL, iPort, iUserID);
        }
        #endregion

        #region Reports
        private StoredReport FindReport(string iBrokerURL, int iPort, Guid iUserID)
        {
            return Db.Query<StoredReport>("SELECT * FROM StoredReport WHERE BrokerURL = ? AND Port = ? AND UserID = ?", iBrokerURL, iPort, iUserID).FirstOrDefault();
        }

        public bool ReportExists(string iBrokerURL, int iPort, Guid iUserID)
        {
            lock (_lock)
                return FindReport(iBrokerURL, iPort, iUserID) != null;
        }

        /// <summary>The stored report, or null when it could not be stored.</summary>
        public object AddReport(string iBrokerURL, int iPort, ReportActions iReport, Guid iUserID)
        {
            try
            {
                // ReportActions produces its own bytes, and GetReport rebuilds it from them.
                var stored = new StoredReport { BrokerURL = iBrokerURL, Port = iPort, UserID = iUserID, Report = iReport.ReportActionsDataAsBytes() };
                lock (_lock)
                    return Db.Insert(stored) == 1 ? stored : null;
            }
            catch (Exception e)
            {
                Log($"Unable to store the report: {e.Message}");
                return null;
            }
        }

        public int UpdateReport(ReportActions iReport, string iBrokerURL, int iPort, Guid iUserID)
        {
            try
            {
                lock (_lock)
                {
                    var stored = FindReport(iBrokerURL, iPort, iUserID);
                    // Returns 0 when no report is stored, so the first save needs AddReport.
                    if (stored == null)
                        return 0;
                    stored.Report = iReport.ReportActionsDataAsBytes();
                    return Db.Update(stored);
                }
            }
            catch (Exception e)
            {
                Log($"Unable to update the report: {e.Message}");
                return 0;
            }
        }

        public ReportActions GetReport(string iBrokerURL, int iPort, Guid iUserID)
        {
            StoredReport stored;
            lock (_lock)
                stored = FindReport(iBrokerURL, iPort, iUserID);
            // Null when no report is stored for this broker, port and user.
            return stored == null ? null : new ReportActions(stored.Report);
        }
        #endregion

        #region Firmware
        public List<NGFirmware> GetFirmware(string iBrokerURL, int iPort, NGUser iUser)
        {
            List<StoredFirmware> stored;
            // Matched by the user's id rather than name; ORDER BY ID returns the images in the
            // order they were stored.
            lock (_lock)
                stored = Db.Query<StoredFirmware>("SELECT * FROM StoredFirmware WHERE BrokerURL = ? AND Port = ? AND UserID = ? ORDER BY ID", iBrokerURL, iPort, iUser.UserID);

            // Versions are parsed back, so "1.2.3" becomes a Version, while NULL or unparsable
            // text becomes null.
            return stored.Select(f => new NGFirmware
            {
                DeviceType = (NGFirmware.DeviceTypes)f.DeviceType,
                FirmwareType = (NGFirmware.FirmwareTypes)f.FirmwareType,
                FirmwareName = f.FirmwareName,
                FirmwareVersion = Version.TryParse(f.FirmwareVersion, out Version version) ? version : null,
                Image = f.Image
            }).ToList();
        }

        /// <summary>Stores an image; one already stored for the same device, type and version is replaced.</summary>
        public int AddFirmware(NGFirmware iFirmware, string iBrokerURL, int iPort, NGUser iUser)
        {
            try
            {
                lock (_lock)
                {
                    // The delete runs under the same lock as the insert, so no other call slips
                    // between them; storing version 1.2 twice leaves one row.
                    DeleteFirmware(iFirmware, iBrokerURL, iPort, iUser);
                    return Db.Insert(new StoredFirmware
                    {
                        BrokerURL = iBrokerURL,
                        Port = iPort,
                        UserID = iUser.UserID,
                        DeviceType = (int)iFirmware.DeviceType,
                        FirmwareType = (int)iFirmware.FirmwareType,
                        FirmwareName = iFirmware.FirmwareName,
                        FirmwareVersion = iFirmware.FirmwareVersion?.ToString(),
                        Image = iFirmware.Image
                    });
                }
            }
            catch (Exception e)
            {
                Log($"Unable to store firmware {iFirmware?.FirmwareName}: {e.Message}");
                return 0;
            }
        }

        public int DeleteFirmware(NGFirmware iFirmware, string iBrokerURL, int iPort, NGUser iUser)
        {
            lock (_lock)
                return Db.Execute("DELETE FROM StoredFirmware WHERE BrokerURL = ? AND Port = ? AND UserID = ? AND DeviceType = ? AND FirmwareType = ? AND FirmwareVersion IS ?",
                    iBrokerURL, iPort, iUser.UserID, (int)iFirmware.DeviceType, (int)iFirmware.FirmwareType, iFirmware.FirmwareVersion?.ToString());
        }
        #endregion
    }
}
