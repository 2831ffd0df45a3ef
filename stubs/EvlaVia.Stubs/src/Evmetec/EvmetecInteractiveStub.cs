// Stand-in for the EVMETEC (P21Cloud) SOA and UI server, as far as the Interactive API V2 client
// (EVMETEC.Clients' InteractiveRestClient) uses it: token login, routing to a UI server, interactive sessions,
// and windows (open, select tab, change fields, read state, save, close). It keeps one user, the
// saved records of each window and the open windows in memory. The first change on a newly opened
// window retrieves the record whose field on that tab has the given value (as entering a key
// field does); save writes the window's values back to that record. Each tab holds one form of
// fields; a change's datawindow name is not kept apart from its tab. Paths may hold doubled slashes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.Evmetec
{
    public class EvmetecInteractiveStub : StubServer
    {
        // Numbers of the client's ResultStatus and MessageType enums.
        private const int Success = 1, Failure = 2, Error = 3;
        private const string UiServer = "uiserver0";
        private const string Interactive = UiServer + "/api/ui/interactive/v2/";

        private class Record
        {
            public string Window;
            public Dictionary<string, Dictionary<string, string>> Tabs = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        }

        private class OpenWindow
        {
            public string Token, Name, ActiveTab;
            public Record Record;
            public Dictionary<string, Dictionary<string, string>> Tabs = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        }

        private readonly string user, password;
        private readonly object sync = new object();
        private readonly List<Record> records = new List<Record>();
        private readonly HashSet<string> tokens = new HashSet<string>(), sessions = new HashSet<string>();
        private readonly Dictionary<Guid, OpenWindow> windows = new Dictionary<Guid, OpenWindow>();

        public EvmetecInteractiveStub(string user = "p21user", string password = "p21password")
        {
            this.user = user;
            this.password = password;
        }

        /// <summary>Stores a record of a window with the fields of one of its tabs.</summary>
        public void AddRecord(string window, string tab, IDictionary<string, string> fields)
        {
            lock (sync)
            {
                var record = new Record { Window = window };
                record.Tabs[tab] = new Dictionary<string, string>(fields, StringComparer.OrdinalIgnoreCase);
                records.Add(record);
            }
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            string[] raw = ctx.Request.RawUrl.Split(new[] { '?' }, 2);
            string path = string.Join("/", raw[0].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)).ToLowerInvariant() + "/";
            var query = System.Web.HttpUtility.ParseQueryString(raw.Length > 1 ? raw[1] : "");
            string method = ctx.Request.HttpMethod;

            if (path == "api/security/token/" && method == "POST")
            {
                if (ctx.Request.Headers["username"] != user || ctx.Request.Headers["password"] != password)
                {
                    Reply(ctx, 401, "text/plain", "Invalid user name or password.");
                    return;
                }
                string issued = Guid.NewGuid().ToString("N");
                lock (sync) tokens.Add(issued);
                ReplyJson(ctx, 200, new { AccessToken = issued, TokenType = "Bearer", UserName = user, ExpiresIn = 3600 });
                return;
            }

            string auth = ctx.Request.Headers["Authorization"] ?? "";
            string token = auth.StartsWith("Bearer ") ? auth.Substring(7) : null;
            lock (sync)
            {
                if (token == null || !tokens.Contains(token))
                {
                    Fail(ctx, 401, "Authorization has been denied for this request.");
                    return;
                }

                if (path == "api/ui/router/v1/" && method == "GET")
                {
                    ReplyJson(ctx, 200, new { Url = BaseUrl + UiServer });
                    return;
                }
                if (path == UiServer + "/api/ui/interactive/sessions/")
                {
                    if (method == "POST")
                        sessions.Add(token);
                    else if (method == "DELETE")
                    {
                        sessions.Remove(token);
                        foreach (var id in windows.Where(w => w.Value.Token == token).Select(w => w.Key).ToList())
                            windows.Remove(id);
                    }
                    ReplyJson(ctx, 200, new { });
                    return;
                }
                if (!path.StartsWith(Interactive))
                {
                    Fail(ctx, 404, $"No route for {method} {raw[0]}.");
                    return;
                }
                if (!sessions.Contains(token))
                {
                    Fail(ctx, 400, "No interactive session has been started.");
                    return;
                }

                string route = method + " " + path.Substring(Interactive.Length).TrimEnd('/');
                if (route == "POST window")
                {
                    var id = Guid.NewGuid();
                    windows[id] = new OpenWindow { Token = token, Name = (string)JObject.Parse(body)["Name"] };
                    ReplyJson(ctx, 200, Result(Success, null, id));
                    return;
                }

                JToken request = route.StartsWith("PUT") ? JToken.Parse(body) : null;
                string windowId = route == "PUT data" ? (string)request : route.StartsWith("PUT") ? (string)request["WindowId"] : query["id"];
                if (!Guid.TryParse(windowId, out var guid) || !windows.TryGetValue(guid, out var window) || window.Token != token)
                {
                    Fail(ctx, 404, $"Window {windowId} is not open.");
                    return;
                }

                switch (route)
                {
                    case "GET window":
                        ReplyJson(ctx, 200, new { Data = new[] { DatawindowData(window) } });
                        break;
                    case "DELETE window":
                        windows.Remove(guid);
                        ReplyJson(ctx, 200, new { });
                        break;
                    case "PUT tab":
                        window.ActiveTab = (string)request["PageName"];
                        ReplyJson(ctx, 200, Result(Success, null));
                        break;
                    case "PUT change":
                        ReplyJson(ctx, 200, Change(window, (JArray)request["List"]));
                        break;
                    case "PUT data":
                        if (window.Record == null)
                        {
                            ReplyJson(ctx, 200, Result(Failure, "There is nothing to save."));
                            break;
                        }
                        window.Record.Tabs = Copy(window.Tabs);
                        ReplyJson(ctx, 200, Result(Success, null));
                        break;
                    default:
                        Fail(ctx, 404, $"No route for {method} {raw[0]}.");
                        break;
                }
            }
        }

        private object Change(OpenWindow window, JArray changes)
        {
            foreach (var change in changes)
            {
                string tab = (string)change["TabName"];
                tab = string.IsNullOrEmpty(tab) ? window.ActiveTab : tab;
                string field = (string)change["FieldName"], value = (string)change["Value"];
                if (window.Record == null)
                {
                    var found = records.FirstOrDefault(r => string.Equals(r.Window, window.Name, StringComparison.OrdinalIgnoreCase)
                        && r.Tabs.TryGetValue(tab ?? "", out var fields) && fields.TryGetValue(field ?? "", out var v) && v == value);
                    if (found == null)
                        return Result(Failure, $"{window.Name}: no record with {field} {value}.");
                    window.Record = found;
                    window.Tabs = Copy(found.Tabs);
                }
                if (!window.Tabs.TryGetValue(tab ?? "", out var tabFields))
                    window.Tabs[tab ?? ""] = tabFields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                tabFields[field] = value;
            }
            return Result(Success, null);
        }

        private static object DatawindowData(OpenWindow window)
        {
            window.Tabs.TryGetValue(window.ActiveTab ?? "", out var fields);
            fields = fields ?? new Dictionary<string, string>();
            return new { Name = window.ActiveTab, Columns = fields.Keys.ToArray(), Data = new[] { fields.Values.ToArray() } };
        }

        private static Dictionary<string, Dictionary<string, string>> Copy(Dictionary<string, Dictionary<string, string>> tabs) =>
            tabs.ToDictionary(t => t.Key, t => new Dictionary<string, string>(t.Value, StringComparer.OrdinalIgnoreCase), StringComparer.OrdinalIgnoreCase);

        private static object Result(int status, string error, Guid? windowId = null) => new
        {
            Status = status,
            WindowId = windowId,
            Messages = error == null ? new object[0] : new object[] { new { Type = Error, Text = error } },
            Events = new object[0]
        };

        private static void Fail(HttpListenerContext ctx, int status, string message) =>
            ReplyJson(ctx, status, new { ErrorMessage = message, ErrorType = "Exception" });
    }
}
