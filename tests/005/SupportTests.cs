/*
 * Exercises the help-desk service with an HTTP client that fails on every call, so submitting ends
 * either in a refusal or in the outbox. SubmitOrOutbox is called on a fresh service in test mode;
 * missing fields are rejected before any send, and a request that cannot be sent is saved to
 * ZendeskOutbox, which the test then reads back and deletes. The HTML composer is tested on its
 * own with a translator that returns each key unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using BrilaNor.Core.Interfaces;
using BrilaNor.Core.Models;
using BrilaNor.Core.Services;
using BrilaNor.Core.Services.Zendesk;
using BrilaNor.Core.Utils;
using Xunit;

namespace Tests.BrilaNorCore
{
    public class SupportTests
    {
        // The help desk out of reach: every call fails as HttpClient does when offline.
        class OfflineHttpClient : IBrilaNorHttpClient
        {
            /// <summary>
            /// Each member throws HttpRequestException as soon as it is called instead of returning
            /// a faulted task, so the service must handle a synchronous throw.
            /// </summary>
            public Task<(bool Success, T Result)> Get<T>(string url, bool useDefaultToken = true) => throw new HttpRequestException("offline");
            public Task<ZendeskResponse> Post(string url, string request, bool useDefaultToken = true) => throw new HttpRequestException("offline");
            public Task<string> GenericPost(string url, string request, bool useDefaultToken = true) => throw new HttpRequestException("offline");
            public Task<ZendeskResponse> Put(string url, string request, bool useDefaultToken = true) => throw new HttpRequestException("offline");
            public Task<UploadResponse> UploadBinaryFile(string url, byte[] data) => throw new HttpRequestException("offline");
        }

        class KeyTranslator : ITranslationProvider
        {
            /// <summary>
            /// Returning the key itself keeps the output independent of any string table.
            /// </summary>
            public string Translate(XString key) => key.Key;
        }

        static ZendeskSupportService Service()
        {
            var http = new OfflineHttpClient();
            // The nulls fill the dependencies these tests do not reach.
            var service = new ZendeskSupportService(new ZendeskUtils(http, null, null), http, null);
            service.SetTestMode();
            return service;
        }

        [Theory]
        [InlineData("", "", "missing_subject")]
        [InlineData("Crash", "", "missing_content")]
        public async Task TicketWithoutMandatoryFieldIsRefusedBeforeSending(string subject, string comment, string failedField)
        {
            var response = await Service().SubmitOrOutbox(ZendeskRequestType.NewRequest, 0,
                new ZenDeskSupportTicketRequest { Subject = subject, Comment = comment });

            Assert.False(response.Success);
            Assert.Equal(failedField, response.FailedField);
        }

        [Fact]
        public void TicketHtmlShowsPublicCommentsWithAuthorAndSafeAttachmentLinks()
        {
            var comments = new List<TicketComment>
            {
                new TicketComment { Public = true, HtmlBody = "<b>help</b>", Via = new TicketVia { Channel = "api" }, CreatedAt = DateTime.UtcNow },
                new TicketComment { Public = false, HtmlBody = "internal note", Via = new TicketVia { Channel = "web" } },
                new TicketComment
                {
                    Public = true, HtmlBody = "answer", Via = new TicketVia { Channel = "web" },
                    Attachments = new List<Attachment>
                    {
                        new Attachment { Filename = "a<b>.png", ContentUrl = "https://desk.example/a.png" },
                        new Attachment { Filename = "x.js", ContentUrl = "javascript:alert(1)" }
                    }
                }
            };

            var html = ZendeskHtmlComposer.ComposeHtml(comments, new KeyTranslator());

            Assert.Contains("<style", html);
            // A public comment via "api" is shown as the user's own ("You"), one via "web" as the
            // agent's.
            Assert.Contains("<span class=\"user\">You</span>", html);
            Assert.Contains("<span class=\"agent\">Agent</span>", html);
            // The body's HTML is placed inside a paragraph as given, not escaped.
            Assert.Contains("<p><b>help</b></p>", html);
            // Non-public comments are left out entirely.
            Assert.DoesNotContain("internal note", html);
            // The file name is HTML-escaped, while an https link is kept as given.
            Assert.Contains("<a href=\"https://desk.example/a.png\">a&lt;b&gt;.png</a>", html);
            // A javascript: URL is replaced by "#", keeping the file name as the link text.
            Assert.Contains("<a href=\"#\">x.js</a>", html);
            Assert.DoesNotContain("<style", ZendeskHtmlComposer.ComposeHtml(comments, new KeyTranslator(), includeStyle: false));
            // Null comments give an empty string, with no style block either.
            Assert.Equal(string.Empty, ZendeskHtmlComposer.ComposeHtml(null, new KeyTranslator()));
        }

        [Theory]
        [InlineData(ZendeskRequestType.NewRequest, 0L)]
        [InlineData(ZendeskRequestType.Reply, 42L)]
        public async Task RequestThatCannotBeSentIsQueuedInTheOutbox(ZendeskRequestType type, long ticketId)
        {
            // A unique comment lets the test find its own item among anything else in the outbox.
            var comment = "Outbox " + Guid.NewGuid();
            var response = await Service().SubmitOrOutbox(type, ticketId,
                new ZenDeskSupportTicketRequest { Subject = "Crash", Comment = comment, Tags = new[] { "t" } });

            Assert.False(response.Success);
            var outbox = new ZendeskOutbox();
            var item = outbox.Single(i => i.Request.Comment == comment);
            // The file is deleted before the assertions, so a failing assertion still leaves no
            // item behind.
            outbox.DeleteFile(item.Filename);

            Assert.Equal(type == ZendeskRequestType.NewRequest, item.IsNew);
            if (item.IsNew)
                Assert.Matches(@"^\[.+\] Crash$", item.Request.Subject);
            else
            {
                Assert.Equal(ticketId, item.TicketID);
                // A queued reply keeps the ticket id and drops the subject.
                Assert.Null(item.Request.Subject);
            }
            // Enumerating the outbox again after the deletion must no longer list the file.
            Assert.DoesNotContain(outbox, i => i.Filename == item.Filename);
        }
    }
}
