/*
 * Checks that the local store keeps the endpoint, the user session, the password hash and the
 * route across a close and reopen of the database, which is what offline sign-in needs. AppState
 * points the store at a new empty folder through an environment variable, and the store is closed
 * first so the next CreateDatabase opens there.
 */
using System;
using System.IO;
using System.Linq;
using NextGenerationDataService;
using SqlCache;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Utils;
using Xunit;

namespace Tests.Part003
{
    /// <summary>The app's local store and the offline sign-in that rests on it.</summary>
    [Collection("003 app state")]
    public class StorageTests
    {
        [Fact]
        public void Endpoint_session_and_route_outlive_a_reopen_and_let_the_user_sign_in_offline()
        {
            AppState.UseFreshDataFolder();
            var storage = PersistentStorage.Instance;
            // CreateDatabase also opens the store, so it is called again after CloseDatabase to
            // reopen the same folder.
            Assert.True(storage.CreateDatabase());

            storage.AddConnection(new ServerEndpoint { FriendlyName = "Site broker", URL = "broker.test", Port = 8883, UseTLS = true });
            var user = new NGUser(Guid.NewGuid()) { UserName = "operator", FullName = "Op Erator", CompanyName = "Contoso Energy", Logging = false, OfflineCommissioning = true };
            user.PasswordHash = SecurePasswordHasher.HashPassword("s3cret!");
            Assert.NotNull(storage.AddUserSession("broker.test", 8883, user));
            Globals.User = user;
            // The endpoint becomes the global one and is read back from the store rather than
            // built here.
            Globals.EndPoint = storage.GetConnections(false).Single();
            // The simulated report is stored as this user's route on the given broker and port.
            NGReport route = MockReport.SimulateReport(user.UserID);
            storage.AddRoute("broker.test", 8883, route);
            Guid applicationId = storage.GetUserSetting().ApplicationID;

            storage.CloseDatabase();
            Assert.True(storage.CreateDatabase());

            // The application id created on first opening must survive the reopen unchanged.
            Assert.Equal(applicationId, storage.GetUserSetting().ApplicationID);
            ServerEndpoint endpoint = storage.GetConnections(false).Single();
            // Selected comes back true, although the endpoint was added without setting it.
            Assert.Equal(("Site broker", "broker.test", 8883, true, true), (endpoint.FriendlyName, endpoint.URL, endpoint.Port, endpoint.UseTLS, endpoint.Selected));

            NGUser stored = storage.GetUserSession("broker.test", 8883, "operator");
            Assert.Equal((user.UserID, "Op Erator", "Contoso Energy", false, true), (stored.UserID, stored.FullName, stored.CompanyName, stored.Logging, stored.OfflineCommissioning));
            Assert.True(SecurePasswordHasher.Verify("s3cret!", stored.PasswordHash));
            Assert.False(SecurePasswordHasher.Verify("s3cret?", stored.PasswordHash));
            // A session is keyed by URL, port and user name: the same user on port 1883 has none.
            Assert.Null(storage.GetUserSession("broker.test", 1883, "operator"));

            NGRoute storedRoute = storage.GetRoute("broker.test", 8883, user.UserID);
            // Gateways and location tags are compared by name, and gateways also by UID, in their
            // stored order.
            Assert.Equal(route.Gateways.Select(g => (g.Name, g.GatewayUID)), storedRoute.Gateways.Select(g => (g.Name, g.GatewayUID)));
            Assert.Equal(route.AllLocationTags().Select(s => s.Name), storedRoute.AllLocationTags().Select(s => s.Name));
        }

        [Fact]
        public void A_password_hash_of_another_kind_is_refused()
        {
            // A hash string not in the hasher's own format throws rather than returning false.
            Assert.Throws<NotSupportedException>(() => SecurePasswordHasher.Verify("s3cret!", "plain text"));
        }
    }

    /// <summary>Process-wide state the app keeps in statics (data folder, globals), set up for a test.</summary>
    internal static class AppState
    {
        /// <summary>
        /// Closes the database before changing folders, so the next CreateDatabase opens a new
        /// store; each call makes a uniquely named folder under the temp path and points
        /// XFNG_DATA_DIR at it.
        /// </summary>
        public static void UseFreshDataFolder()
        {
            PersistentStorage.Instance.CloseDatabase();
            string folder = Path.Combine(Path.GetTempPath(), "xfng-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XFNG_DATA_DIR", folder);
        }
    }
}
