/*
 * Each test drives a Phone by its text screen: it reads Screen, taps numbered entries and asserts
 * on the text that each action returns. A login to a Backend comes first. A test that checks what
 * survives a restart disposes one Phone and opens another on the same data folder. Between the
 * two, it may write the app's SQLite database directly through Execute and StoreReportOfToday to
 * set up state before the app reads it. TapRow is also used by LoginTests.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Google.Protobuf.WellKnownTypes;
using NextGenerationDataService;
using SQLite;
using SqlCache;
using Xunit;
using static Tests.Platform.Phone;

namespace Tests.Platform
{
    /// <summary>The jobs after a login to the backend stand-in (progress, report, support, reset options, offline commissioning), through the host.</summary>
    public class AfterLoginTests
    {
        /// <summary>
        /// Heading line of the main menu as it appears in Screen.
        /// </summary>
        static readonly string Menu = "# " + R("MAIN_MENU");

        /// <summary>Taps the list row or the tile whose first text starts with this text.</summary>
        internal static string TapRow(Phone phone, string text)
        {
            // Matches an entry header "[n] item:" or "[n] tap:", an optional indented icon line,
            // then the trimmed text at the start of the next line; group 1 is n. For "[3] item:\n
            // Feed Pump" and text "Feed Pump" it taps 3. Only the start of the text must match, so
            // "Feed" would also hit that row, and the first match on screen wins.
            var row = Regex.Match(phone.Screen, @"\[(\d+)\] (item|tap):\n(\s*icon: .*\n)?\s*" + Regex.Escape(text.Trim()));
            // A missing row throws with the whole screen in the message; otherwise the result of
            // the tap is returned so callers can assert on it.
            return row.Success ? phone.Do("tap " + row.Groups[1].Value) : throw new InvalidOperationException("no row " + text + ":\n" + phone.Screen);
        }

        static int Execute(string data, string sql, params object[] args)
        {
            // Each call opens its own connection to the app's database file in the given folder;
            // the using declaration closes it when the call returns.
            using var db = new SQLiteConnection(Path.Combine(data, PersistentStorage.DATABASE_FILE_NAME));
            return db.Execute(sql, args);
        }

        /// <summary>Stores a report holding one sensor commissioned today in the phone's data folder.</summary>
        static void StoreReportOfToday(string data)
        {
            var report = new ReportActions();
            // Time is now, so the entry shows up under today's date, which the report tests match.
            report.AddSensorAction(new ReportActionsData.Types.SensorAction
            {
                Name = "Dryer Fan DE", HWID = "AABBCCDDEEFF", Time = Timestamp.FromDateTime(DateTime.UtcNow), Type = ReportActionsData.Types.NodeType.MeshNode,
                Result = ReportActionsData.Types.CommissioningResult.Commissioned, FunctionalLocationID = 10, FunctionalLocationName = "Paper Machine 1",
                AssetID = 11, AssetName = "Dryer Fan", GatewayID = 101, GatewayName = "GW North",
            });
            // The update must touch exactly one StoredReport row, which the preceding login has to
            // have created; that row's Report is replaced by the serialized actions.
            Assert.Equal(1, Execute(data, "UPDATE StoredReport SET Report = ?", report.ReportActionsDataAsBytes()));
        }

        [Fact]
        public void ProgressShowsTheRouteTotalsThenGatewaysRelaysAndSensorsByFunctionalLocation()
        {
            using var backend = new Backend();
            using var phone = new Phone(NewDataFolder());
            phone.LogIn(backend);
            TapRow(phone, R("START_PROGRESS"));
            // Right after login the route totals read 0/8; the following screens break them down.
            Assert.Contains("Total\n0/8\n", phone.Screen);
            TapRow(phone, R("PROGRESS_GATEWAYS"));
            Assert.Contains("  GW North\n  Mill/GW North\n", phone.Screen);
            phone.Do("back");
            TapRow(phone, R("PROGRESS_RELAYS"));
            Assert.Contains("\nGW North\n[1] item:\n  Relay Hall A\n", phone.Screen);
            phone.Do("back");
            TapRow(phone, R("PROGRESS_SENSORS"));
            // Matches takes a pattern here, so the entry number's brackets are escaped; Feed Pump
            // is entry 3 under Boiler House, at 0/2.
            Assert.Matches(@"\nBoiler House\n\[3\] item:\n  Feed Pump\n  0/2\n", phone.Screen);
            TapRow(phone, "Feed Pump");
            // Opening an asset lists its entries; one without a sensor shows the NO_SENSOR text.
            Assert.Contains("# Feed Pump\n[1] item:\n  Feed Pump Motor\n  " + R("NO_SENSOR") + "\n", phone.Screen);
        }

        [Fact]
        public void AReportWithEntriesIsGeneratedAndSharedAndWithoutOneIsNotAvailable()
        {
            using var backend = new Backend();
            var data = NewDataFolder();
            // The first phone is disposed before the database is written, and the second opens on
            // the same folder with the report already stored.
            using (var phone = new Phone(data)) phone.LogIn(backend);
            StoreReportOfToday(data);
            using (var phone = new Phone(data))
            {
                TapRow(phone, R("START_REPORT"));
                // Report entries are headed by their date in d MMM, yyyy form, so today's entry
                // shows today's date.
                Assert.Contains("] " + DateTime.Now.ToString("d MMM, yyyy") + "\n", phone.Screen);
                phone.Tap("button: " + R("GENERATE_PDF"));
                // Generating the PDF writes cache/report.pdf and shows it as a web view of that
                // file's URI.
                Assert.Contains("web: " + new Uri(Path.Combine(data, "cache", "report.pdf")).AbsoluteUri + "\n", phone.Screen);
                phone.Tap("icon: share_icon (toolbar)");
                Assert.Contains("act=android.intent.action.CHOOSER", phone.Screen);
                // The share chooser's text carries the escaped name of the first PDF found in
                // cache/reports.
                Assert.Contains(Uri.EscapeDataString(Path.GetFileName(Directory.GetFiles(Path.Combine(data, "cache", "reports"), "*.pdf")[0])), phone.Screen);
            }
            // With the StoredReport row gone there is nothing to list, so opening the report gives
            // a dialog instead.
            Execute(data, "DELETE FROM StoredReport");
            using (var phone = new Phone(data))
            {
                TapRow(phone, R("START_REPORT"));
                Assert.Contains("---- dialog ----\n" + R("REVIEW_ASSET") + "\n" + R("REPORT_NOT_AVAILABLE") + "\n", phone.Screen);
            }
        }

        [Fact]
        public void SupportOpensItsLinksLicencesCertificationAndLogsAndKeepsTheLoggingTogglesAcrossARestart()
        {
            using var backend = new Backend();
            var data = NewDataFolder();
            using (var phone = new Phone(data))
            {
                phone.LogIn(backend);
                phone.Tap(R("SUPPORT") + " (toolbar)");
                // TapRow returns the outcome of the tap, here an Open: line naming the link the
                // row opens.
                Assert.Contains("Open: https://www.support.example/group/support/locations\n", TapRow(phone, R("SUPPORT_OFFICES_TITLE")));
                TapRow(phone, R("SUPPORT_LICENSES_TITLE"));
                Assert.Matches(@"web: file:///\S+/Assets/License.html\n(  .*\n)*  Xamarin.Forms: MIT License\n", phone.Screen);
                phone.Do("back");
                Assert.Contains("# " + R("DEVICE_CERTIFICATION"), TapRow(phone, R("DEVICE_CERTIFICATION")));
                phone.Do("back");
                Assert.Contains("# " + R("APPLICATION_LOGS"), TapRow(phone, R("VIEW_LOGS")));
                Assert.Contains(": Company: Example Paper Mill\n", TapRow(phone, "Application"));
                phone.Do("back");
                phone.Do("back");
                // The per-day logging switch starts off; the next line taps the first entry that
                // Numbers gives for an off switch.
                Assert.Matches(Regex.Escape(R("SUPPORT_LOG_PER_DAY_TITLE")) + @"\n  \[\d+\] switch: off\n", phone.Screen);
                phone.Do("tap " + phone.Numbers("switch: off")[0]);
                phone.Do("back");
            }
            using (var phone = new Phone(data))
            {
                // The second phone restarts inside the session, so it opens on the menu and the
                // switch it turned on still reads on.
                Assert.Contains(Menu, phone.Screen);
                phone.Tap(R("SUPPORT") + " (toolbar)");
                Assert.Matches(Regex.Escape(R("SUPPORT_LOG_PER_DAY_TITLE")) + @"\n  \[\d+\] switch: on\n", phone.Screen);
            }
        }

        [Fact]
        public void ResetOptionsFetchTheRouteAgainClearTheReportBeforeADateAndResetTheMessages()
        {
            using var backend = new Backend();
            var data = NewDataFolder();
            using (var login = new Phone(data)) login.LogIn(backend);
            StoreReportOfToday(data);
            using var phone = new Phone(data);
            phone.Tap(R("SUPPORT") + " (toolbar)");
            TapRow(phone, R("SUPPORT_RESET_OPTIONS"));
            Assert.Contains("(toast: " + R("COMMISSIONING_ROUTE_RESET") + ")", phone.Tap("button: " + R("RESET_ROUTE")));
            var date = DateTime.Today.AddDays(-3);
            // The date is typed in ISO form and shown back in the current culture's short date
            // form.
            Assert.Contains("date: " + date.ToString("d") + "\n", phone.Type("date:", date.ToString("yyyy-MM-dd")));
            Assert.Contains("---- dialog ----\n" + R("DELETE_COMMISSIONING_REPORT") + "\n", phone.Tap("button: " + R("CLEAR_REPORT")));
            Assert.Contains("(toast: " + R("COMMISSIONING_REPORT_CLEARED") + ")", phone.Do(R("YES")));
            Assert.Contains("(toast: " + R("APP_MESSAGES_RESET") + ")", phone.Tap("button: " + R("RESET_MESSAGES")));
            phone.Do("back");
            phone.Do("back");
            // After the route is fetched again, the totals are still 0/8.
            Assert.Contains("Total\n0/8\n", TapRow(phone, R("START_PROGRESS")));
            phone.Do("back");
            // Cleared before a date older than its entry, the report keeps it.
            Assert.Contains("] " + DateTime.Now.ToString("d MMM, yyyy") + "\n", TapRow(phone, R("START_REPORT")));
        }

        [Fact]
        public void OfflineCommissioningIsKeptInTheSessionAcrossARestart()
        {
            using var backend = new Backend();
            var data = NewDataFolder();
            using (var phone = new Phone(data))
            {
                phone.LogIn(backend);
                // Index 1 takes the second entry that Numbers returns for the toolbar item.
                phone.Do("tap " + phone.Numbers(R("SUPPORT_OFFLINE_COMMISSIONING") + " (toolbar)")[1]);
                phone.Tap("switch: off");
                phone.Do("back");
            }
            using (var phone = new Phone(data))
            {
                phone.Do("tap " + phone.Numbers(R("SUPPORT_OFFLINE_COMMISSIONING") + " (toolbar)")[1]);
                // The restarted phone shows the switch turned on in the earlier session.
                Assert.Contains("] switch: on\n", phone.Screen);
            }
        }
    }
}
