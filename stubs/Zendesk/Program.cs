// A stand-in of the Zendesk help desk and help centre API, written for this project: a console HTTP
// server on loopback (port from the first argument, default 5080) that holds users, requests, their
// comments, uploads, help-centre sections and articles in memory, loaded from zendesk.json beside it,
// and answers the calls 005 makes (ZendeskUtils, ZendeskSupportService through BrilaNorHttpClient)
// with the JSON 005 reads. New users, requests, replies and uploads change what later calls return;
// nothing is written back to the file. Article pages and uploaded files are served too, as the
// help centre's html_url and an attachment's content_url point at them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace ZendeskStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            var root = "http://127.0.0.1:" + (args.Length > 0 ? int.Parse(args[0]) : 5080);
            var desk = new HelpDesk(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "zendesk.json")), root);
            var listener = new HttpListener();
            listener.Prefixes.Add(root + "/");
            listener.Start();
            Console.WriteLine("Zendesk stand-in listening on " + root + " (the app's XFNG_ZENDESK_URL: " + root + "/api/v2)");
            while (true)
            {
                var context = listener.GetContext();
                int status;
                string type = "application/json; charset=utf-8";
                byte[] body;
                try
                {
                    (status, type, body) = desk.Answer(context.Request);
                }
                catch (Exception e)
                {
                    (status, body) = (400, Encoding.UTF8.GetBytes(new JsonObject { ["error"] = "InvalidJSON", ["description"] = e.Message }.ToJsonString()));
                }
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + status);
                context.Response.StatusCode = status;
                context.Response.ContentType = type;
                context.Response.OutputStream.Write(body);
                context.Response.Close();
            }
        }
    }

    /// <summary>The help desk's data and its answers to each call.</summary>
    class HelpDesk
    {
        const string Json = "application/json; charset=utf-8";
        readonly JsonArray _users, _requests, _comments, _sections, _articles;
        readonly Dictionary<string, (string Name, byte[] Data)> _uploads = new Dictionary<string, (string, byte[])>();
        readonly string _root;
        long _nextId;

        public HelpDesk(string json, string root)
        {
            var data = JsonNode.Parse(json);
            _users = data["users"].AsArray();
            _requests = data["requests"].AsArray();
            _comments = data["comments"].AsArray();
            _sections = data["sections"].AsArray();
            _articles = data["articles"].AsArray();
            _root = root;
            _nextId = new[] { _users, _requests, _comments, _sections, _articles }.SelectMany(a => a).Max(n => (long)n["id"]) + 1;
        }

        public (int, string, byte[]) Answer(HttpListenerRequest request)
        {
            var path = request.Url.AbsolutePath;
            var call = request.HttpMethod + " " + path;
            Match m;
            if ((m = Regex.Match(path, @"^/hc/[\w-]+/articles/(\d+)$")).Success && request.HttpMethod == "GET")
                return ArticlePage(long.Parse(m.Groups[1].Value));
            if ((m = Regex.Match(path, @"^/attachments/(\w+)/")).Success && request.HttpMethod == "GET")
                return _uploads.TryGetValue(m.Groups[1].Value, out var file) ? (200, "application/octet-stream", file.Data) : Error(404, "RecordNotFound");
            if (!path.StartsWith("/api/v2/"))
                return Error(404, "InvalidEndpoint");

            // Every API call carries "Basic base64(email/token:api token)".
            var auth = request.Headers["Authorization"];
            if (auth == null || !auth.StartsWith("Basic ") || !Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Contains("/token:"))
                return Error(401, "Couldn't authenticate you");

            var body = request.HasEntityBody ? ReadBody(request) : null;
            // Only a case-insensitive match on the whole email address is found, whereas Zendesk's
            // user search also matches other fields and partial text.
            if (call == "GET /api/v2/users/search.json")
                return Ok(200, "users", new JsonArray(Where(_users, u => string.Equals((string)u["email"], request.QueryString["query"], StringComparison.OrdinalIgnoreCase))));
            if (call == "POST /api/v2/users.json")
                return CreateUser(JsonNode.Parse(Encoding.UTF8.GetString(body))["user"]);
            if ((m = Regex.Match(call, @"^GET /api/v2/users/(\d+)/requests\.json$")).Success)
                return Find(_users, long.Parse(m.Groups[1].Value)) == null ? Error(404, "RecordNotFound")
                    : Ok(200, "requests", new JsonArray(Where(_requests, r => (long)r["requester_id"] == long.Parse(m.Groups[1].Value))));
            if ((m = Regex.Match(call, @"^GET /api/v2/tickets/(\d+)/comments\.json$")).Success)
                return Find(_requests, long.Parse(m.Groups[1].Value)) == null ? Error(404, "RecordNotFound")
                    : Ok(200, "comments", new JsonArray(Where(_comments, c => (long)c["request_id"] == long.Parse(m.Groups[1].Value))));
            if (call == "POST /api/v2/uploads.json")
                return Upload(request.QueryString["filename"], body);
            if (call == "POST /api/v2/requests.json")
                return CreateRequest(JsonNode.Parse(Encoding.UTF8.GetString(body))["request"]);
            if ((m = Regex.Match(call, @"^PUT /api/v2/requests/(\d+)\.json$")).Success)
                return Reply(long.Parse(m.Groups[1].Value), JsonNode.Parse(Encoding.UTF8.GetString(body))["request"]);
            // The locale and the category id in the path are not used: every section is returned,
            // where Zendesk lists only that category's sections.
            if (Regex.IsMatch(call, @"^GET /api/v2/help_center/[\w-]+/categories/\d+/sections\.json$"))
                return Ok(200, "sections", new JsonArray(Where(_sections, s => true)));
            if ((m = Regex.Match(call, @"^GET /api/v2/help_center/([\w-]+)/categories/\d+/articles\.json$")).Success)
            {
                // Likewise every article is returned whatever the category id, unlike Zendesk.
                var articles = Where(_articles, a => true);
                foreach (var article in articles) article["html_url"] = _root + "/hc/" + m.Groups[1].Value + "/articles/" + article["id"];
                return Ok(200, "articles", new JsonArray(articles));
            }
            return Error(404, "InvalidEndpoint");
        }

        (int, string, byte[]) CreateUser(JsonNode user)
        {
            var email = (string)user["email"];
            if (string.IsNullOrEmpty(email) || Where(_users, u => string.Equals((string)u["email"], email, StringComparison.OrdinalIgnoreCase)).Any())
                return Error(422, "RecordInvalid", "Email: " + email + " is not valid or is already being used by another user");
            var created = new JsonObject { ["id"] = _nextId++, ["email"] = email, ["name"] = (string)user["name"] ?? email, ["role"] = "end-user", ["verified"] = true };
            _users.Add(created);
            return Ok(201, "user", created.DeepClone());
        }

        (int, string, byte[]) Upload(string filename, byte[] data)
        {
            if (string.IsNullOrEmpty(filename) || data == null || data.Length == 0)
                return Error(422, "RecordInvalid", "Uploads need a file name and content");
            var token = Guid.NewGuid().ToString("N");
            _uploads[token] = (filename, data);
            return Ok(201, "upload", new JsonObject { ["token"] = token, ["attachments"] = new JsonArray(Attachment(token)) });
        }

        (int, string, byte[]) CreateRequest(JsonNode given)
        {
            var requester = Find(_users, (long?)given["requester_id"] ?? 0);
            if (requester == null)
                return Error(422, "RecordInvalid", "Requester: not found");
            if (string.IsNullOrWhiteSpace((string)given["subject"]) || string.IsNullOrWhiteSpace((string)given["comment"]?["body"]))
                return Error(422, "RecordInvalid", "Subject and description: cannot be blank");
            var now = Now();
            var created = new JsonObject
            {
                ["id"] = _nextId++, ["requester_id"] = requester["id"].DeepClone(), ["subject"] = (string)given["subject"],
                ["description"] = (string)given["comment"]["body"], ["status"] = "new", ["priority"] = (string)given["priority"],
                ["type"] = (string)given["type"], ["created_at"] = now, ["updated_at"] = now,
            };
            _requests.Add(created);
            AddComment(created, given["comment"]);
            return Ok(201, "request", created.DeepClone());
        }

        (int, string, byte[]) Reply(long id, JsonNode given)
        {
            var existing = Find(_requests, id);
            if (existing == null)
                return Error(404, "RecordNotFound");
            if ((string)existing["status"] == "closed")
                return Error(422, "RecordInvalid", "Status: closed prevents ticket update");
            if (string.IsNullOrWhiteSpace((string)given["comment"]?["body"]))
                return Error(422, "RecordInvalid", "Comment: cannot be blank");
            existing["updated_at"] = Now();
            AddComment(existing, given["comment"]);
            return Ok(200, "request", existing.DeepClone());
        }

        // A comment made through the API: its text as HTML, its uploads as attachments, via the "api" channel.
        void AddComment(JsonNode request, JsonNode comment)
        {
            var tokens = comment["uploads"]?.AsArray().Select(t => (string)t).Where(_uploads.ContainsKey) ?? Enumerable.Empty<string>();
            _comments.Add(new JsonObject
            {
                ["id"] = _nextId++, ["request_id"] = request["id"].DeepClone(), ["author_id"] = request["requester_id"].DeepClone(),
                ["html_body"] = "<p>" + WebUtility.HtmlEncode((string)comment["body"]).Replace("\n", "<br>") + "</p>",
                ["public"] = true, ["created_at"] = request["updated_at"].DeepClone(), ["via"] = new JsonObject { ["channel"] = "api" },
                ["attachments"] = new JsonArray(tokens.Select(Attachment).ToArray()),
            });
        }

        JsonNode Attachment(string token) => new JsonObject
        {
            ["file_name"] = _uploads[token].Name,
            ["content_url"] = _root + "/attachments/" + token + "/" + Uri.EscapeDataString(_uploads[token].Name),
            ["size"] = _uploads[token].Data.Length,
        };

        (int, string, byte[]) ArticlePage(long id)
        {
            var article = Find(_articles, id);
            if (article == null)
                return Error(404, "RecordNotFound");
            var title = WebUtility.HtmlEncode((string)article["title"]);
            return (200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes("<html><head><title>" + title + "</title></head><body><h1>" + title + "</h1>" + (string)article["body"] + "</body></html>"));
        }

        static byte[] ReadBody(HttpListenerRequest request)
        {
            using var buffer = new MemoryStream();
            request.InputStream.CopyTo(buffer);
            return buffer.ToArray();
        }

        static string Now() => DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");

        static JsonNode Find(JsonArray items, long id) => items.FirstOrDefault(n => (long)n["id"] == id);

        // Copies, so an answer never hands out the held data itself.
        static JsonNode[] Where(JsonArray items, Func<JsonNode, bool> match) => items.Where(match).Select(n => n.DeepClone()).ToArray();

        /// <summary>
        /// Lists come whole in one object, with no next_page, previous_page or count, whereas
        /// Zendesk pages them.
        /// </summary>
        static (int, string, byte[]) Ok(int status, string name, JsonNode value) =>
            (status, Json, Encoding.UTF8.GetBytes(new JsonObject { [name] = value }.ToJsonString()));

        static (int, string, byte[]) Error(int status, string error, string description = null) =>
            (status, Json, Encoding.UTF8.GetBytes(new JsonObject { ["error"] = error, ["description"] = description }.ToJsonString()));
    }
}
