/*
 * Drives the app on the Phone host by text commands and checks fragments of `phone.Screen`, a text
 * dump of the current page, with R giving the display text for a resource key. Each test builds a
 * Phone on a new folder from NewDataFolder. Tests that check what lasts across a restart use one
 * folder for two Phones in turn. The first Phone is disposed before the second opens, so the
 * second starts from whatever the first left in the folder.
 */
using System.IO;
using Xunit;
using static Tests.Platform.Phone;

namespace Tests.Platform
{
    /// <summary>The app on the stand-in phone platform, driven as a person drives it, one job per test.</summary>
    public class PlatformTests
    {
        /// <summary>
        /// The "button: " prefix matches how buttons appear in the screen dump, so this one string
        /// serves as a tap target and as a prefix for the " (disabled)" suffix.
        /// </summary>
        static readonly string LogIn = "button: " + R("LOGIN_TEXT");

        [Fact]
        public void StartShowsTheLoginFields()
        {
            using var phone = new Phone(NewDataFolder());
            Assert.Contains("entry \"" + R("EMAIL_PLACE_HOLDER") + "\"", phone.Screen);
            Assert.Contains("entry \"" + R("PASSWORD_PLACE_HOLDER") + "\"", phone.Screen);
            // Tappable elements are listed after a bracketed number, so the leading "] " checks
            // that the login button is offered as a control, not just shown as text.
            Assert.Contains("] " + LogIn, phone.Screen);
        }

        [Fact]
        public void LoginWithAnEmptyFieldOrNoBrokerReachableIsRefused()
        {
            using var phone = new Phone(NewDataFolder());
            phone.Type("entry \"" + R("PASSWORD_PLACE_HOLDER") + "\"", "secret");
            // With only the password filled, the button is marked disabled, and tapping it returns
            // a message instead of trying to log in.
            Assert.Contains(LogIn + " (disabled)", phone.Screen);
            Assert.Contains("is disabled", phone.Tap(LogIn));

            // FreePort gives a port with no listener, so the broker is configured but cannot be
            // reached, and the login below ends in the LOGIN_FAILED dialog.
            phone.AddBroker("Local", FreePort());
            phone.Do("back");
            phone.Tap("button: " + R("LOG_OUT"));
            phone.Type("entry \"" + R("EMAIL_PLACE_HOLDER") + "\"", "ann@example.com");
            phone.Tap(LogIn);
            // A dialog appears in the dump below a "---- dialog ----" line, followed by its title.
            Assert.Contains("---- dialog ----\n" + R("LOGIN_FAILED"), phone.Screen);
        }

        [Fact]
        public void SettingsAskForAnAdminPasswordFirstAndThenForItToEnter()
        {
            // The same folder is used by both Phones, so the admin password set by the first must
            // be asked for by the second.
            var data = NewDataFolder();
            using (var phone = new Phone(data))
            {
                phone.Tap(R("ENTER_SYSTEM_SETTINGS"));
                // YES accepts the offer to set an admin password before settings open.
                phone.Do(R("YES"));
                // The entries are taken by number in screen order, and both get the same text, so
                // password and confirmation match.
                var entries = phone.Numbers("entry");
                phone.Do("type " + entries[0] + " s3cret");
                phone.Do("type " + entries[1] + " s3cret");
                phone.Tap("button: " + R("CONFIRM"));
                Assert.Contains("# " + R("CONTROL_PANEL"), phone.Screen);
            }
            // On a fresh start with a password stored, settings now ask for it on a login form.
            using (var phone = new Phone(data))
            {
                phone.Tap(R("ENTER_SYSTEM_SETTINGS"));
                phone.Type("entry", "wrong");
                phone.Tap(LogIn);
                Assert.Contains(R("INCORRECT_PASSWORD"), phone.Screen);
                // OK dismisses the wrong-password dialog so the entry can be typed again.
                phone.Do(R("OK"));
                phone.Type("entry", "s3cret");
                phone.Tap(LogIn);
                Assert.Contains("# " + R("CONTROL_PANEL"), phone.Screen);
            }
        }

        [Fact]
        public void BrokersAreAddedKeptAcrossARestartEditedAndDeleted()
        {
            var data = NewDataFolder();
            using (var phone = new Phone(data))
            {
                // The first broker comes from the AddBroker helper and the second from the ADD
                // form, which leaves two rows in the list to find by name.
                phone.AddBroker("Local", 1883);
                phone.Tap("button: " + R("ADD"));
                phone.Type("entry \"" + R("ENDPOINT_FRIENDLY_NAME") + "\"", "Lab");
                phone.Type("entry \"" + R("ENDPOINT_SERVER_URL") + "\"", "lab.example");
                phone.Tap("button: " + R("ADD"));
            }
            using (var phone = new Phone(data))
            {
                phone.Tap(R("ENTER_SYSTEM_SETTINGS"));
                phone.Tap("button: " + R("SETTINGS_NETWORK"));
                Assert.Contains("Local", phone.Screen);
                // Each broker row has an edit icon, so the row text picks which one is tapped.
                phone.Tap("icon: baseline-create-24px", "  Lab\n");
                phone.Type("entry \"" + R("ENDPOINT_FRIENDLY_NAME") + "\"", "Lab 2");
                phone.Tap("button: " + R("SAVE_BROKER"));
                Assert.Contains("  Lab 2\n", phone.Screen);
                phone.Tap("icon: baseline-create-24px", "  Lab 2\n");
                phone.Tap("button: " + R("DELETE_BROKER"));
                // BUTTON_DELETE confirms the deletion dialog, and the check below shows the other
                // broker is left in place.
                phone.Do(R("BUTTON_DELETE"));
                Assert.DoesNotContain("Lab 2", phone.Screen);
                Assert.Contains("  Local\n", phone.Screen);
            }
        }

        [Fact]
        public void TheApplicationLogIsShownAndShared()
        {
            var data = NewDataFolder();
            using var phone = new Phone(data);
            phone.Tap(R("ENTER_SYSTEM_SETTINGS"));
            // NO declines setting an admin password, so settings open without one.
            phone.Do(R("NO"));
            phone.Tap("button: " + R("SETTINGS_VIEW_LOG"));
            Assert.Contains(R("APPLICATION_LOGS"), phone.Screen);
            // ": OnStart " is a log line written when the app starts, which proves the viewer
            // shows the live log.
            Assert.Contains(": OnStart ", phone.Screen);
            phone.Tap("button: Share");
            Assert.Contains("StartActivity: ", phone.Screen);
            // Sharing must name the log file. This takes the first .log file anywhere under the
            // data folder, so at least one must exist by now.
            Assert.Contains(Path.GetFileName(Directory.GetFiles(data, "*.log", SearchOption.AllDirectories)[0]), phone.Screen);
        }

        [Fact]
        public void ApplicationResetClearsTheAdminPassword()
        {
            var data = NewDataFolder();
            using (var phone = new Phone(data))
            {
                phone.Tap(R("ENTER_SYSTEM_SETTINGS"));
                phone.Do(R("YES"));
                // Every entry on the password form gets the same text, however many entries it
                // has.
                foreach (var entry in phone.Numbers("entry")) phone.Do("type " + entry + " s3cret");
                phone.Tap("button: " + R("CONFIRM"));
                phone.Tap("button: " + R("SETTINGS_APP_RESET"));
                Assert.Contains(R("SYSTEM_RESET_WARNING"), phone.Screen);
                phone.Tap("button: " + R("CONFIRM"));
                Assert.Contains("# " + R("CONTROL_PANEL"), phone.Screen);
            }
            // The login page keeps the settings it read at the start, so the reset shows at the next start.
            using (var phone = new Phone(data))
            {
                phone.Tap(R("ENTER_SYSTEM_SETTINGS"));
                // After the reset the app again asks for an admin password to be set, instead of
                // asking for the old one.
                Assert.Contains(R("ENTER_ADMIN_PASSWORD"), phone.Screen);
            }
        }
    }
}
