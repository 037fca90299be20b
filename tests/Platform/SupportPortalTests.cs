using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using BrilaNor.Core.Models;
using BrilaNor.Core.Services.Zendesk;
using Xunit;
using static Tests.Platform.Phone;

namespace Tests.Platform
{
    /// <summary>The support portal's jobs against the backend and Zendesk stand-ins, driven through the host as a person drives them.</summary>
    public class SupportPortalTests
    {
        /// <summary>
        /// A tappable My Requests button marks the portal's main page. OpenPortal checks for it,
        /// and so does the return with back.
        /// </summary>
        static readonly string Portal = "] button: " + R("MY_REQUESTS");

        /// <summary>Logs the user in on a new data folder and opens Support, then Support Portal (ZendeskSupportView).</summary>
        static Phone OpenPortal(Backend backend, HelpDesk desk, string user, string password, string data = null)
        {
            // A data folder can be passed in so a caller can prepare files, such as queued
            // requests, before the app starts.
            var phone = new Phone(data ?? NewDataFolder(), desk.Setting, ("XFNG_PICK_DIR", PickFolder()));
            phone.LogIn(backend, user, password);
            phone.Tap(R("SUPPORT") + " (toolbar)");
            TapRow(phone, R("SUPPORT_PORTAL"));
            Assert.Contains(Portal, phone.Screen);
            Assert.DoesNotContain(desk.Setting.Item2, phone.Screen);
            return phone;
        }

        /// <summary>Taps the list row that shows this text.</summary>
        static string TapRow(Phone phone, string text) =>
            phone.Do("tap " + Regex.Match(phone.Screen, @"\[(\d+)\] item:\n(?:\s+[^\[\n]*\n)*?\s+" + Regex.Escape(text) + "\n").Groups[1].Value);

        static readonly byte[] Photo = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");

        // The photo library holds one picture.
        static string PickFolder()
        {
            // A folder separate from the app's data folder, so the picker lists only this picture.
            var folder = NewDataFolder();
            // The form is expected to list this file name once the picture is attached.
            File.WriteAllBytes(Path.Combine(folder, "gateway.png"), Photo);
            return folder;
        }

        [Fact]
        public void FaqListsSectionsAndPublishedArticlesAndAnArticleOpensItsPage()
        {
            using var backend = new Backend();
            using var desk = new HelpDesk();
            using var phone = OpenPortal(backend, desk, "ann@example.com", "ann-pass-1");
            phone.Tap("button: " + R("FAQ"));
            // Sections and their articles must appear in this order, each followed by one more
            // line. The test after it checks that draft articles are left out.
            Assert.Matches(@"Gateways\n.*\n\s+Commissioning a gateway\n.*\n\s+Gateway LED colours\n.*\n\s+Sensors\n.*\n\s+Mounting a sensor\n>", phone.Screen);
            Assert.DoesNotContain("draft", phone.Screen);
            TapRow(phone, "Commissioning a gateway");
            Assert.Contains("# " + R("FAQ"), phone.Screen);
            Assert.Contains("http://127.0.0.1:" + desk.Port + "/hc/en-us/articles/5001", phone.Screen);
        }

        [Fact]
        public void MyRequestsListsTheUsersRequestsAndOneOpensWithItsPublicComments()
        {
            using var backend = new Backend();
            using var desk = new HelpDesk();
            using var phone = OpenPortal(backend, desk, "ann@example.com", "ann-pass-1");
            phone.Tap("button: " + R("MY_REQUESTS"));
            Assert.Contains("[EC Manager] Sensor battery reads 0%", phone.Screen);
            TapRow(phone, "[EC Manager] Gateway does not connect to the backend");
            Assert.Contains("# [EC Manager] Gateway does not connect to the backend", phone.Screen);
            // The request's public comments appear in order on its page, and the next check shows
            // an internal comment is left out.
            Assert.Matches(@"blinks red after commissioning(.|\n)*port 8883 is open", phone.Screen);
            Assert.DoesNotContain("Internal", phone.Screen);
        }

        [Fact]
        public void AUserWithNoRequestsIsToldSoAndOpensTheSubmitFormInItsPlace()
        {
            using var backend = new Backend();
            using var desk = new HelpDesk();
            using var phone = OpenPortal(backend, desk, "bob@example.com", "bob-pass-1");
            phone.Tap("button: " + R("MY_REQUESTS"));
            Assert.Contains(R("NO_REQUESTS_FOUND"), phone.Screen);
            phone.Tap("button: " + R("SUBMIT_A_REQUEST"));
            Assert.Contains("# " + R("SUBMIT_A_REQUEST"), phone.Screen);
            Assert.Contains(Portal, phone.Do("back"));
        }

        [Fact]
        public async Task ARequestWithAPhotoIsSubmittedAndHeldWithItsUploadWhileAMissingFieldKeepsSendOff()
        {
            using var backend = new Backend();
            using var desk = new HelpDesk();
            using var phone = OpenPortal(backend, desk, "bob@example.com", "bob-pass-1");
            phone.Tap("button: " + R("SUBMIT_A_REQUEST"));
            phone.Type("entry \"" + R("SUBJECT") + "\"", "Relay offline");
            // With the subject filled but no description, SEND stays disabled.
            Assert.Contains("is disabled", phone.Tap("button: " + R("SEND")));
            phone.Type("editor \"" + R("DESCRIPTION") + "\"", "The relay shows no link");
            phone.Tap("button: " + R("ATTACH_FILES"));
            phone.Tap("button: " + R("PHOTO_LIBRARY"));
            Assert.Contains("gateway.png", phone.Screen);
            Assert.Contains(R("TICKET_CONFIRMATION_1"), phone.Tap("button: " + R("SEND")));

            phone.Tap("button: " + R("BACK_TO_SUPPORT"));
            phone.Tap("button: " + R("MY_REQUESTS"));
            var id = Regex.Match(phone.Screen, @"Relay offline\n.*\n\s+(\d+)\n").Groups[1].Value;
            // TapRow returns the screen after the tap, so the request page must show the
            // description and then the attached file's name.
            Assert.Matches(@"The relay shows no link\n(.*\n)*\s+gateway\.png\n", TapRow(phone, "[EC Manager] Relay offline"));

            // The stand-in holds the photo as the comment's attachment.
            using var http = new HttpClient();
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("bob@example.com/token:test")));
            var comments = JsonNode.Parse(await http.GetStringAsync(desk.Setting.Item2 + "/tickets/" + id + "/comments.json"));
            // The first comment's first attachment must download as exactly the picked bytes.
            Assert.Equal(Photo, await http.GetByteArrayAsync((string)comments["comments"][0]["attachments"][0]["content_url"]));
        }

        [Fact]
        public void AReplyIsInTheRequestsCommentsAfterwardsAndAReplyToAClosedRequestIsRefused()
        {
            using var backend = new Backend();
            using var desk = new HelpDesk();
            using var phone = OpenPortal(backend, desk, "ann@example.com", "ann-pass-1");
            phone.Tap("button: " + R("MY_REQUESTS"));
            TapRow(phone, "[EC Manager] Gateway does not connect to the backend");
            phone.Tap("button: " + R("UPDATE_REQUEST"));
            phone.Type("editor \"" + R("DESCRIPTION") + "\"", "Port 8883 is open, it still blinks red");
            // Only the first line of the confirmation text is compared, since the resource can
            // span more lines than the screen shows together.
            Assert.Contains(R("TICKET_CONFIRMATION_3").Split('\n')[0], phone.Tap("button: " + R("SEND")));
            phone.Tap("button: " + R("BACK_TO_SUPPORT"));
            phone.Tap("button: " + R("MY_REQUESTS"));
            TapRow(phone, "[EC Manager] Gateway does not connect to the backend");
            Assert.Contains("Port 8883 is open, it still blinks red", phone.Screen);

            phone.Do("back");
            TapRow(phone, "[EC Manager] Sensor battery reads 0%");
            phone.Tap("button: " + R("UPDATE_REQUEST"));
            phone.Type("editor \"" + R("DESCRIPTION") + "\"", "Again");
            // The reply to the closed request is refused with an error dialog, and closing it
            // leaves the submit form open.
            Assert.Contains("---- dialog ----\n" + R("ERROR") + "\n" + R("TICKET_SUBMIT_FAILED"), phone.Tap("button: " + R("SEND")));
            Assert.Contains("# " + R("SUBMIT_A_REQUEST"), phone.Do(R("CLOSE")));
        }

        [Fact]
        public void TheOutboxIsSentAtLoginAndWhenThePhoneComesBackOnTheNetwork()
        {
            using var backend = new Backend();
            using var desk = new HelpDesk();
            var data = NewDataFolder();
            // The outbox is made under Documents/Zendesk in the data folder before any Phone
            // starts, so a request can be waiting at login.
            var outbox = Directory.CreateDirectory(Path.Combine(data, "Documents", "Zendesk")).FullName;
            // Each file is one new request, named after its subject.
            void Queue(string subject) => File.WriteAllText(Path.Combine(outbox, "request-" + subject + ".json"),
                new ZendeskOutboxItem { IsNew = true, Request = new ZenDeskSupportTicketRequest { Subject = subject, Comment = "Queued offline" } }.ToJSON());
            // Polls up to 20 seconds for the outbox to empty and returns false if it doesn't.
            bool Sent() => SpinWait.SpinUntil(() => Directory.GetFiles(outbox).Length == 0, TimeSpan.FromSeconds(20));

            // Queued before the app starts, so only sending at login can empty the folder.
            Queue("Before login");
            using var phone = OpenPortal(backend, desk, "bob@example.com", "bob-pass-1", data);
            Assert.True(Sent());
            // With the network off, a newly queued file waits, and turning the network back on
            // must send it.
            phone.Do("network off");
            Queue("While offline");
            phone.Do("network on");
            Assert.True(Sent());

            // Both queued subjects appear with the "[EC Manager] " prefix, which they were written
            // without.
            phone.Tap("button: " + R("MY_REQUESTS"));
            Assert.Contains("[EC Manager] Before login", phone.Screen);
            Assert.Contains("[EC Manager] While offline", phone.Screen);
        }
    }
}
