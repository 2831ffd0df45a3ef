// Stand-in for the P21Cloud (Prinetra cloud) REST API, as far as EvlaVia.Prinetra.Library's P21CloudClient and P21CloudToken use it:
// the token calls (user/password headers, or a consumer key in a JSON body), the evmetec_view_* data views with
// one "$filter=field eq value", the sales order, customer and part resources (GET, and PUT of an order with its
// notes), and the transaction API, which keeps each posted transaction and answers with its summary.
// Views and resources hold what a test or a manual run puts in them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.P21Cloud
{
    public class P21CloudStub : StubServer
    {
        private readonly string userName, password, consumerKey;
        private readonly ConcurrentDictionary<string, bool> tokens = new ConcurrentDictionary<string, bool>();

        /// <summary>Rows of each data view, by view name.</summary>
        public ConcurrentDictionary<string, List<JObject>> Views { get; } = new ConcurrentDictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Resources by path, e.g. "api/sales/orders/1001".</summary>
        public ConcurrentDictionary<string, JObject> Resources { get; } = new ConcurrentDictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The transaction requests posted, in order.</summary>
        public ConcurrentQueue<JObject> Transactions { get; } = new ConcurrentQueue<JObject>();

        public P21CloudStub(string userName = "p21", string password = "p21", string consumerKey = "p21-key")
        {
            this.userName = userName;
            this.password = password;
            this.consumerKey = consumerKey;
        }

        public void AddRow(string view, object row) =>
            Views.GetOrAdd(view, _ => new List<JObject>()).Add(JObject.FromObject(row));

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var path = string.Join("/", ctx.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
            var method = ctx.Request.HttpMethod;

            if (method == "POST" && path.Equals("api/security/token", StringComparison.OrdinalIgnoreCase))
            {
                if (ctx.Request.Headers["username"] != userName || ctx.Request.Headers["password"] != password)
                {
                    ReplyJson(ctx, 401, new { ErrorMessage = "Invalid user name or password." });
                    return;
                }
                ReplyJson(ctx, 200, NewToken(userName));
                return;
            }
            if (method == "POST" && path.Equals("api/security/token/v2", StringComparison.OrdinalIgnoreCase))
            {
                var request = JObject.Parse(body);
                if ((string)request["ConsumerKey"] != consumerKey)
                {
                    ReplyJson(ctx, 401, new { ErrorMessage = "Invalid consumer key." });
                    return;
                }
                ReplyJson(ctx, 200, NewToken(""));
                return;
            }

            var auth = ctx.Request.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || !tokens.ContainsKey(auth.Substring(7)))
            {
                ReplyJson(ctx, 401, new { ErrorMessage = "Invalid or missing access token." });
                return;
            }

            const string viewsPath = "data/erp/views/v1/";
            if (method == "GET" && path.StartsWith(viewsPath, StringComparison.OrdinalIgnoreCase))
            {
                var view = path.Substring(viewsPath.Length);
                var rows = Views.TryGetValue(view, out var all) ? all.Where(r => Matches(r, ctx.Request.QueryString["$filter"])).ToList() : new List<JObject>();
                ReplyJson(ctx, 200, new JObject { ["odata.metadata"] = BaseUrl + "data/erp/views/v1/$metadata#" + view, ["value"] = new JArray(rows) });
                return;
            }
            if (method == "POST" && path.Equals("uiserver0/api/v2/transaction", StringComparison.OrdinalIgnoreCase))
            {
                var request = JObject.Parse(body);
                Transactions.Enqueue(request);
                var transactions = (JArray)request["Transactions"] ?? new JArray();
                foreach (var transaction in transactions) transaction["Status"] = "Passed";
                ReplyJson(ctx, 200, new JObject
                {
                    ["Results"] = new JObject { ["Name"] = request["Name"], ["UseCodeValues"] = request["UseCodeValues"], ["Transactions"] = transactions },
                    ["Messages"] = new JArray(),
                    ["Summary"] = new JObject { ["Succeeded"] = transactions.Count, ["Failed"] = 0, ["Other"] = 0 }
                });
                return;
            }
            if (path.StartsWith("api/", StringComparison.OrdinalIgnoreCase))
            {
                if (method == "PUT" || method == "POST")
                {
                    Resources[path] = JObject.Parse(body);
                    ReplyJson(ctx, 200, Resources[path]);
                    return;
                }
                if (method == "GET" && Resources.TryGetValue(path, out var resource))
                {
                    ReplyJson(ctx, 200, resource);
                    return;
                }
            }
            ReplyJson(ctx, 404, new { ErrorMessage = "Not found: " + path });
        }

        private JObject NewToken(string user)
        {
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = true;
            return new JObject { ["AccessToken"] = token, ["TokenType"] = "Bearer", ["UserName"] = user, ["ExpiresIn"] = 86400, ["SessionId"] = Guid.NewGuid() };
        }

        // "$filter=field eq value"; the value may be quoted ('...', with '' for a quote).
        private static bool Matches(JObject row, string filter)
        {
            if (string.IsNullOrWhiteSpace(filter)) return true;
            var parts = filter.Split(new[] { " eq " }, 2, StringSplitOptions.None);
            if (parts.Length != 2) return false;
            var value = parts[1].Trim();
            if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'")) value = value.Substring(1, value.Length - 2).Replace("''", "'");
            var field = row[parts[0].Trim()];
            if (field == null || field.Type == JTokenType.Null) return false;
            var text = field.Type == JTokenType.Float || field.Type == JTokenType.Integer ? ((decimal)field).ToString(CultureInfo.InvariantCulture) : (string)field;
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var a) && decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out var b))
                return a == b;
            return string.Equals(text, value, StringComparison.OrdinalIgnoreCase);
        }
    }
}
