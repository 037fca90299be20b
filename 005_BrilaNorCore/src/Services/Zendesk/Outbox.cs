/*
 * Keeps an on-disk outbox of ticket submissions that failed over HTTP and resends them later.
 * ZendeskOutbox writes each queued request as its own JSON file under a Zendesk folder in the
 * documents directory. OutboxEnumerator turns the files into items, reading each one only when it
 * is reached. ZendeskOutboxWorker starts a pass on Init when online and again whenever
 * connectivity returns to Internet. Each pass sends every item as a reply or a new ticket and
 * deletes the file after a successful response; anything else leaves the file for a later pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using BrilaNor.Core.Interfaces;
using BrilaNor.Core.Models;

namespace BrilaNor.Core.Services.Zendesk
{
    public static class AttachmentUtils
    {
        /// <summary>
        /// Deletes each entry in Attachments as a file path, and returns at once when the array is
        /// null.
        /// </summary>
        public static void ClearAttachmentFiles(this ZenDeskSupportTicketRequest request)
        {
            if (request.Attachments == null)
            {
                return;
            }

            foreach (var attachment in request.Attachments)
            {
                File.Delete(attachment);
            }
        }
    }

    /// <summary>
    /// Files are parsed lazily: each read of Current re-reads and re-parses the file at the current
    /// path and returns a fresh item.
    /// </summary>
    public class OutboxEnumerator : IEnumerator<ZendeskOutboxItem>
    {
        private readonly IEnumerator<string> paths;

        public OutboxEnumerator(IEnumerable<string> paths)
        {
            this.paths = paths.GetEnumerator();
        }

        public ZendeskOutboxItem Current
        {
            get
            {
                var path = paths.Current;
                var item = ZendeskOutboxItem.ParseJSON(File.ReadAllText(path));
                // The path is not taken from the stored JSON; it is set from the file actually
                // read, so the worker can delete that file after a successful send.
                item.Filename = path;
                return item;
            }
        }

        object IEnumerator.Current => Current;

        public bool MoveNext()
        {
            return paths.MoveNext();
        }

        public void Reset()
        {
            paths.Reset();
        }

        /// <summary>
        /// There is nothing to release, because ReadAllText opens and closes each file by itself.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ZendeskOutboxWorker : IZendeskOutboxWorker
    {
        private readonly IZenDeskSupportService zenDeskSupportService;
        /// <summary>
        /// This is non-null while a pass is running, and PostTickets reads it to avoid starting a
        /// second pass.
        /// </summary>
        private System.Threading.Tasks.Task postTask;

        private bool enabled;

        public ZendeskOutboxWorker(IZenDeskSupportService zenDeskSupportService)
        {
            this.zenDeskSupportService = zenDeskSupportService;
        }

        /// <summary>
        /// The enabled flag makes repeated calls no-ops, so the connectivity handler is attached
        /// only once; a pass also starts at once if the device is already online.
        /// </summary>
        public void Init()
        {
            if (enabled)
            {
                return;
            }

            Xamarin.Essentials.Connectivity.ConnectivityChanged += (sender, args) =>
            {
                if (args.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
                {
                    PostTickets();
                }
            };

            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                PostTickets();
            }

            enabled = true;
        }

        /// <summary>
        /// The continuation clears postTask when the pass ends, whether it finished or faulted, so
        /// the next connectivity change can start a new pass.
        /// </summary>
        private void PostTickets()
        {
            if (postTask == null)
            {
                postTask = PostOutboxTickets(new ZendeskOutbox())
                    .ContinueWith<System.Threading.Tasks.Task>(_ =>
                    {
                        postTask = null;
                        return null;
                    });
            }
        }

        /// <summary>
        /// Items go out one at a time in directory-listing order. An item is treated as a reply
        /// only when IsNew is false and TicketID has a value; every other item is submitted as a
        /// new ticket.
        /// </summary>
        private async System.Threading.Tasks.Task PostOutboxTickets(ZendeskOutbox outbox)
        {
            using (var enumerator = outbox.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    try
                    {
                        var outboxItem = enumerator.Current;
                        ZendeskResponse response;
                        if (!outboxItem.IsNew && outboxItem.TicketID is long ticketId)
                        {
                            response = await zenDeskSupportService.UpdateRequest(ticketId, outboxItem.Request);
                        }
                        else
                        {
                            response = await zenDeskSupportService.SubmitSupportTicket(outboxItem.Request);
                        }

                        // Cleanup happens only on success; a response with Success false keeps the
                        // queued file for the next pass.
                        if (response.Success)
                        {
                            outboxItem.Request.ClearAttachmentFiles();
                            outbox.DeleteFile(outboxItem.Filename);
                        }
                    }
                    catch (Exception)
                    {
                        // The item stays on disk and is tried again on the next pass; carry on with the rest.
                    }
                }
            }
        }
    }

    /// <summary>
    /// The static Add methods write files, and each enumeration lists whatever JSON files exist in
    /// the folder when GetEnumerator is called.
    /// </summary>
    public class ZendeskOutbox : IEnumerable<ZendeskOutboxItem>
    {
        public static void AddNew(ZenDeskSupportTicketRequest request)
        {
            Add(new ZendeskOutboxItem
            {
                Request = request,
                IsNew = true
            });
        }

        /// <summary>
        /// The ticket id is stored so that the worker routes the item to UpdateRequest instead of
        /// creating a new ticket.
        /// </summary>
        public static void AddReply(
            ZenDeskSupportTicketRequest request,
            long ticketId
        )
        {
            Add(new ZendeskOutboxItem
            {
                Request = request,
                IsNew = false,
                TicketID = ticketId
            });
        }

        /// <summary>
        /// Creates the folder on first use, then writes the whole item, including the request's
        /// Attachments entries, as one file.
        /// </summary>
        private static void Add(ZendeskOutboxItem item)
        {
            File.WriteAllText(Path.Combine(EnsureExists(BasePath), NewFilename()), item.ToJSON());
        }

        /// <summary>
        /// Path.Combine returns the second argument when it is rooted, so the full path set by the
        /// enumerator is used as it is.
        /// </summary>
        public void DeleteFile(string ticketFileName)
        {
            File.Delete(Path.Combine(BasePath, ticketFileName));
        }

        public IEnumerator<ZendeskOutboxItem> GetEnumerator()
        {
            return new OutboxEnumerator(Tickets);
        }

        /// <summary>
        /// The documents folder is created if it is missing, and a Zendesk subfolder is appended to
        /// it.
        /// </summary>
        private static string BasePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.Create), "Zendesk");

        /// <summary>
        /// When the folder doesn't exist yet this is empty, so a pass before anything was queued
        /// does nothing; only .json files are picked up.
        /// </summary>
        private IEnumerable<string> Tickets =>
            Directory.Exists(BasePath) ? Directory.GetFiles(BasePath, "*.json") : new List<string>();

        private static string EnsureExists(string directory)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            return directory;
        }

        private static string NewFilename()
        {
            // Timestamp plus a unique suffix, so requests queued in the same second get distinct names.
            return $"request-{DateTime.UtcNow:yyyy-MM-dd__HH-mm-ss}-{Guid.NewGuid():N}.json";
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// One queued submission: the request plus the routing data (IsNew and TicketID) that decides
    /// between a new ticket and a reply.
    /// </summary>
    public class ZendeskOutboxItem
    {
        public ZenDeskSupportTicketRequest Request { get; set; }

        public string Filename { get; set; }

        public bool IsNew { get; set; }

        public long? TicketID { get; set; }

        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Restores an item written by ToJSON, including IsNew and TicketID, which route it on
        /// resend.
        /// </summary>
        public static ZendeskOutboxItem ParseJSON(string json)
        {
            return JsonConvert.DeserializeObject<ZendeskOutboxItem>(json);
        }
    }
}
