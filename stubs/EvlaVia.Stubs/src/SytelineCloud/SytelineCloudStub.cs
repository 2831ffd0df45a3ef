// Stand-in for the Syteline Cloud sign-on and IDO API, as far as EvlaVia.Syteline.Library's SytelineCloudHelper uses them: the OAuth2
// password grant (Basic application id and secret) at /{environment}/as/token.oauth2, and the IDO requests
// /{plant}/CSI/IDORequestService/ido/update/{IDO} (each change kept per IDO; an insert is answered with a new
// ShipmentId or the values sent) and /ido/load/{IDO} (the items kept for that IDO). Reached through the app
// settings SytelineCloudSsoHost and SytelineCloudApiHost.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.SytelineCloud
{
    public class SytelineCloudStub : StubServer
    {
        private readonly string applicationId, secret, userName, password;
        private readonly ConcurrentDictionary<string, bool> tokens = new ConcurrentDictionary<string, bool>();
        private int nextShipmentId = 1000;

        /// <summary>The changes posted to each IDO, in order.</summary>
        public ConcurrentDictionary<string, ConcurrentQueue<JObject>> Changes { get; } = new ConcurrentDictionary<string, ConcurrentQueue<JObject>>(StringComparer.OrdinalIgnoreCase);

        public SytelineCloudStub(string applicationId = "app", string secret = "secret", string userName = "user", string password = "pw")
        {
            this.applicationId = applicationId;
            this.secret = secret;
            this.userName = userName;
            this.password = password;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var parts = ctx.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (ctx.Request.HttpMethod == "POST" && parts.Length == 3 && parts[1] == "as" && parts[2] == "token.oauth2")
            {
                var form = HttpUtility.ParseQueryString(body);
                var basic = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(applicationId + ":" + secret));
                if (ctx.Request.Headers["Authorization"] != basic || form["grant_type"] != "password" || form["username"] != userName || form["password"] != password)
                {
                    ReplyJson(ctx, 401, new { error = "invalid_grant" });
                    return;
                }
                var token = Guid.NewGuid().ToString("N");
                tokens[token] = true;
                ReplyJson(ctx, 200, new { access_token = token, token_type = "Bearer", expires_in = 7200 });
                return;
            }

            var auth = ctx.Request.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || !tokens.ContainsKey(auth.Substring(7)))
            {
                ReplyJson(ctx, 401, new { Message = "Unauthorized", Success = false });
                return;
            }
            // {plant}/CSI/IDORequestService/ido/{update|load}/{IDO}
            if (parts.Length == 6 && parts[1] == "CSI" && parts[2] == "IDORequestService" && parts[3] == "ido")
            {
                var ido = parts[5];
                var kept = Changes.GetOrAdd(ido, _ => new ConcurrentQueue<JObject>());
                if (parts[4] == "update" && ctx.Request.HttpMethod == "POST")
                {
                    var refresh = new JArray();
                    foreach (JObject change in (JArray)JObject.Parse(body)["Changes"] ?? new JArray())
                    {
                        if ((int?)change["Action"] == 1)
                        {
                            foreach (var p in ((JArray)change["Properties"]).Where(p => (string)p["Name"] == "ShipmentId" && string.IsNullOrEmpty((string)p["Value"])))
                                p["Value"] = Interlocked.Increment(ref nextShipmentId).ToString();
                        }
                        kept.Enqueue(change);
                        refresh.Add(new JObject { ["Action"] = change["Action"], ["ItemId"] = change["ItemId"], ["Properties"] = new JArray(((JArray)change["Properties"]).Select(p => new JObject { ["Name"] = p["Name"], ["Value"] = p["Value"] })) });
                    }
                    ReplyJson(ctx, 200, new JObject { ["Message"] = null, ["Success"] = true, ["RefreshItems"] = refresh });
                    return;
                }
                if (parts[4] == "load" && ctx.Request.HttpMethod == "GET")
                {
                    var items = kept.Select(c => new JObject(((JArray)c["Properties"]).Select(p => new JProperty((string)p["Name"], p["Value"]))));
                    ReplyJson(ctx, 200, new JObject { ["Message"] = "Success", ["MessageCode"] = 0, ["Items"] = new JArray(items) });
                    return;
                }
            }
            ReplyJson(ctx, 404, new { Message = "Not found", Success = false });
        }
    }
}
