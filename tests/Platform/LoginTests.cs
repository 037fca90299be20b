/*
 * Covers login and the session that follows it: refused passwords, trusting a TLS certificate,
 * restarts, offline login, sync, expiry and log out. A restart is a new Phone on the same data
 * folder. Settings reads or edits the single UserSettings row directly. The expiry test uses it to
 * move LastLoginTime, and the sync test uses it to check that LastLoginTime has moved.
 */
using System;
using System.IO;
using System.Linq;
using SQLite;
using SqlCache;
using Xunit;
using static Tests.Platform.Phone;

namespace Tests.Platform
{
    /// <summary>The login jobs against the backend stand-in, driven through the host as a person drives them.</summary>
    public class LoginTests
    {
        static readonly string Menu = "# " + R("MAIN_MENU");
        /// <summary>
        /// Recognises the login page by its login button entry; "] " is the end of the entry
        /// number.
        /// </summary>
        static readonly string LoginPage = "] button: " + R("LOGIN_TEXT");

        /// <summary>The app's own settings row in the phone's data folder (LastLoginTime moves the session).</summary>
        static T Settings<T>(string data, Func<SQLiteConnection, UserSettings, T> use)
        {
            using var db = new SQLiteConnection(Path.Combine(data, PersistentStorage.DATABASE_FILE_NAME));
            // Single throws unless the table holds exactly one settings row.
            return use(db, db.Table<UserSettings>().Single());
        }

        [Fact]
        public void OnlineLoginOpensTheMenuAndAWrongPasswordIsRefused()
        {
            using var backend = new Backend();
            using var phone = new Phone(NewDataFolder());
            phone.LogIn(backend, password: "wrong");
            // The failure dialog shows the backend's own message under the LOGIN_FAILED text.
            Assert.Contains("---- dialog ----\n" + R("LOGIN_FAILED") + "\nBad user name or password\n", phone.Screen);
            phone.Do(R("CLOSE"));
            // LogIn with only user and password logs in again from the login page and returns the
            // resulting screen.
            Assert.Contains(Menu, phone.LogIn("ann@example.com", "ann-pass-1"));
        }

        [Fact]
        public void ATlsLoginAsksWhetherToTrustTheServerCertificateAndRemembersItOnlyWhenTold()
        {
            using var backend = new Backend();
            var data = NewDataFolder();
            using (var phone = new Phone(data))
            {
                // With tls the backend presents a self-signed certificate, so the login stops at a
                // trust popup listing host, expiry and status.
                var popup = phone.LogIn(backend, tls: true);
                Assert.Contains(R("SERVER_VALIDATION") + "\n", popup);
                Assert.Matches(@"\nHost name: 127\.0\.0\.1\nExpires: .*\d{4}.*\nStatus: self-signed certificate\n", popup);
                phone.Tap("button: " + R("DONT_TRUST"));
                // Refusing trust fails the login, and closing the dialog returns to the login
                // page.
                Assert.Contains("---- dialog ----\n" + R("LOGIN_FAILED") + "\n" + R("SERVER_NOT_TRUSTED") + "\n", phone.Screen);
                Assert.Contains(LoginPage, phone.Do(R("CLOSE")));

                phone.Tap("button: " + R("LOGIN_TEXT"));
                phone.Tap("button: " + R("TRUST_ONCE"));
                // Trust once lets this login through; the logout and login after it check that
                // trust always is offered again.
                Assert.Contains(Menu, phone.Do(R("OK")));
                phone.Tap(R("LOG_OUT") + " (toolbar)");
                phone.LogIn("ann@example.com", "ann-pass-1");
                phone.Tap("button: " + R("TRUST_ALWAYS"));
                Assert.Contains(Menu, phone.Do(R("OK")));
            }
            using (var phone = new Phone(data))
            {
                // After trust always, the restarted phone syncs and logs in again with no trust
                // step in between.
                Assert.Contains("(toast: " + R("TOUR_SYNCED") + ")", phone.Tap(R("SYNC_NOW")));
                phone.Tap(R("LOG_OUT") + " (toolbar)");
                Assert.Contains(Menu, phone.LogIn("ann@example.com", "ann-pass-1"));
            }
        }

        [Fact]
        public void ARestartWithinTheSessionOpensTheMenuWithoutALogin()
        {
            using var backend = new Backend();
            var data = NewDataFolder();
            using (var phone = new Phone(data)) phone.LogIn(backend);
            using (var phone = new Phone(data)) Assert.Contains(Menu, phone.Screen);
        }

        [Fact]
        public void OfflineLoginOpensTheMenuWithTheCachedSessionOffTheNetworkOrWithTheBackendStopped()
        {
            // Not in a using, because the backend is disposed midway to stop it.
            var backend = new Backend();
            using var phone = new Phone(NewDataFolder());
            phone.LogIn(backend);
            phone.Tap(R("LOG_OUT") + " (toolbar)");

            phone.Do("network off");
            // With the network off, the wrong password is checked against the cached session and
            // fails.
            phone.LogIn("ann@example.com", "wrong");
            Assert.Contains(R("OFFLINE_LOGIN_FAILS_VALIDATION"), phone.Screen);
            phone.Do(R("CLOSE"));
            Assert.Contains("---- dialog ----\n" + R("OFFLINE_LOGIN") + "\n", phone.LogIn("ann@example.com", "ann-pass-1"));
            Assert.Contains(Menu, phone.Do(R("OK")));

            phone.Tap(R("LOG_OUT") + " (toolbar)");
            phone.Do("network on");
            // With the backend stopped, login falls back to the offline dialog even with the
            // network on.
            backend.Dispose();
            Assert.Contains("---- dialog ----\n" + R("OFFLINE_LOGIN") + "\n", phone.LogIn("ann@example.com", "ann-pass-1"));
        }

        [Fact]
        public void SyncNowFetchesTheRouteAgainAndMovesTheSessionOn()
        {
            using var backend = new Backend();
            var data = NewDataFolder();
            using var phone = new Phone(data);
            phone.LogIn(backend);
            var loggedIn = Settings(data, (db, s) => s.LastLoginTime);
            phone.Tap(R("SYNC_NOW"));
            Assert.Contains("(toast: " + R("TOUR_SYNCED") + ")", phone.Screen);
            // A sync must move LastLoginTime later, which extends the session.
            Assert.True(Settings(data, (db, s) => s.LastLoginTime) > loggedIn);
        }

        [Fact]
        public void AnExpiredSessionIsToldAndEndsOnTheLoginPage()
        {
            using var backend = new Backend();
            var data = NewDataFolder();
            using (var phone = new Phone(data)) phone.LogIn(backend);
            void ExpireSoon() => Settings(data, (db, s) =>
            {
                // Now minus the validity period plus 20 s leaves 20 s of session, whatever
                // LoginValidityPediod is, so the wait 60 that follows runs past its end.
                s.LastLoginTime = DateTime.Now - UserSettings.LoginValidityPediod + TimeSpan.FromSeconds(20);
                return db.Update(s);
            });
            ExpireSoon();
            using (var phone = new Phone(data))
            {
                Assert.Contains(Menu, phone.Screen);
                Assert.Contains("---- dialog ----\n" + R("LOGIN_EXPIRED") + "\n", phone.Do("wait 60"));
                Assert.Contains(LoginPage, phone.Do(R("OK")));
                phone.LogIn("ann@example.com", "ann-pass-1");
            }

            // Expired on a page opened from the menu, the session leaves only the login page: back leaves the app.
            ExpireSoon();
            using (var phone = new Phone(data))
            {
                AfterLoginTests.TapRow(phone, R("START_PROGRESS"));
                Assert.Contains("---- dialog ----\n" + R("LOGIN_EXPIRED") + "\n", phone.Do("wait 60"));
                Assert.Contains(LoginPage, phone.Do(R("OK")));
                // The login page replaced the whole stack, so back has no page left to return to.
                Assert.Contains("(back leaves the app)", phone.Do("back"));
            }
        }

        [Fact]
        public void LogOutOpensTheLoginPageAndARestartNoLongerRestoresTheSession()
        {
            using var backend = new Backend();
            var data = NewDataFolder();
            using (var phone = new Phone(data))
            {
                phone.LogIn(backend);
                Assert.Contains(LoginPage, phone.Tap(R("LOG_OUT") + " (toolbar)"));
            }
            // After log out, a restart opens on the login page instead of the menu.
            using (var phone = new Phone(data)) Assert.Contains(LoginPage, phone.Screen);
        }
    }
}
