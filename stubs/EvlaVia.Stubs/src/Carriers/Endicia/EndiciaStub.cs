// Stand-in for the SERA (Endicia) sign-in host and REST API: the browser sign-in answers at once with a
// redirect that carries an authorization code; codes and refresh tokens are exchanged for tokens; rates per
// service and packaging from weight and zone; labels (ZPL or PNG) bought once per idempotency key, kept in
// memory and voided. Errors come as {"errors":[{"error_code","message"}]} ({"error","error_description"} at sign-in).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.Carriers.Endicia
{
    public class EndiciaStub : CarrierStub
    {
        // service -> base, per pound, days (0 = by zone)
        private static readonly Dictionary<string, Tuple<decimal, decimal, int>> Services = new Dictionary<string, Tuple<decimal, decimal, int>>
        {
            { "usps_ground_advantage", Tuple.Create(5.10m, 0.65m, 0) },
            { "usps_priority_mail", Tuple.Create(8.95m, 1.10m, 2) },
            { "usps_priority_mail_express", Tuple.Create(29.50m, 2.50m, 1) },
            { "usps_media_mail", Tuple.Create(4.00m, 0.70m, 0) },
        };

        private readonly string clientId;
        private readonly string clientSecret;
        private readonly ConcurrentDictionary<string, string> codes = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, bool> accessTokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, bool> refreshTokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, JObject> labels = new ConcurrentDictionary<string, JObject>();
        private readonly ConcurrentDictionary<string, string> idempotencyKeys = new ConcurrentDictionary<string, string>();

        public EndiciaStub(string clientId = "sera-client", string clientSecret = "sera-secret")
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var path = PathOf(ctx);
            var method = ctx.Request.HttpMethod;
            if (method == "GET" && path == "authorize") { Authorize(ctx); return; }
            if (method == "POST" && path == "oauth/token") { Token(ctx, HttpUtility.ParseQueryString(body)); return; }
            if (!accessTokens.ContainsKey(BearerToken(ctx))) { Error(ctx, 401, "unauthorized", "The access token is missing, invalid or expired."); return; }
            if (method == "POST" && path == "sera/v1/rates") Rates(ctx, JObject.Parse(body));
            else if (method == "POST" && path == "sera/v1/labels") Label(ctx, JObject.Parse(body), ctx.Request.Headers["Idempotency-key"]);
            else if (method == "PUT" && path.StartsWith("sera/v1/labels/") && path.EndsWith("/void")) Void(ctx, path.Split('/')[3]);
            else Error(ctx, 404, "not_found", "The resource " + path + " does not exist.");
        }

        private static void Error(HttpListenerContext ctx, int status, string code, string message) =>
            ReplyJson(ctx, status, new { errors = new[] { new { error_code = code, message } } });

        private void Authorize(HttpListenerContext ctx)
        {
            var q = ctx.Request.QueryString;
            if (q["response_type"] != "code" || q["client_id"] != clientId || string.IsNullOrEmpty(q["redirect_uri"]))
            {
                ReplyJson(ctx, 400, new { error = "invalid_request", error_description = "Unknown client or missing redirect_uri." });
                return;
            }
            // The account holder signs in at once; the browser goes back to the caller with a code.
            var code = Guid.NewGuid().ToString("N");
            codes[code] = q["redirect_uri"];
            var redirect = q["redirect_uri"] + (q["redirect_uri"].Contains("?") ? "&" : "?") + "code=" + code;
            ctx.Response.Redirect(redirect);
            Reply(ctx, 302, "text/plain", redirect);
        }

        private void Token(HttpListenerContext ctx, System.Collections.Specialized.NameValueCollection form)
        {
            if (form["client_id"] != clientId || form["client_secret"] != clientSecret)
            {
                ReplyJson(ctx, 401, new { error = "invalid_client", error_description = "Client authentication failed." });
                return;
            }
            var grant = form["grant_type"];
            bool valid = grant == "authorization_code" ? codes.TryRemove(form["code"] ?? "", out var redirect) && redirect == form["redirect_uri"]
                : grant == "refresh_token" && refreshTokens.TryRemove(form["refresh_token"] ?? "", out _);
            if (!valid)
            {
                ReplyJson(ctx, 400, new { error = "invalid_grant", error_description = "The authorization code or refresh token is invalid or expired." });
                return;
            }
            var access = Guid.NewGuid().ToString("N");
            var refresh = Guid.NewGuid().ToString("N");
            accessTokens[access] = true;
            refreshTokens[refresh] = true;
            ReplyJson(ctx, 200, new { access_token = access, refresh_token = refresh, token_type = "Bearer", expires_in = "3600", refresh_token_expires_in = "2592000", scope = "offline_access" });
        }

        private static string Check(JObject request)
        {
            foreach (var side in new[] { "from_address", "to_address" })
                if (string.IsNullOrWhiteSpace((string)request[side]?["postal_code"])) return side + ".postal_code is required.";
            if (ToDouble(request["package"]?["weight"]) <= 0) return "package.weight must be greater than 0.";
            return null;
        }

        private static double Pounds(JToken package)
        {
            var unit = ((string)package["weight_unit"] ?? "pound").ToLowerInvariant();
            var weight = ToDouble(package["weight"]);
            return unit == "ounce" ? weight / 16 : unit == "kilogram" ? weight * 2.20462 : unit == "gram" ? weight / 453.592 : weight;
        }

        private static JObject Cost(JObject request, string service, out int days)
        {
            var s = Services[service];
            var zone = Zone((string)request["from_address"]["postal_code"], (string)request["to_address"]["postal_code"]);
            var amount = Price(s.Item1, s.Item2, Pounds(request["package"]), zone);
            days = TransitDays(s.Item3, zone);
            return new JObject { ["total_amount"] = amount, ["currency"] = "usd", ["cost_details"] = new JArray(new JObject { ["fee_code"] = "postage", ["fee_type"] = "postage", ["amount"] = amount }) };
        }

        private void Rates(HttpListenerContext ctx, JObject request)
        {
            var problem = Check(request);
            var service = (string)request["service_type"];
            if (problem == null && service != null && !Services.ContainsKey(service)) problem = "service_type " + service + " is not supported.";
            if (problem != null) { Error(ctx, 400, "invalid_request", problem); return; }
            var rates = new JArray();
            foreach (var key in service == null ? Services.Keys.ToList() : new List<string> { service })
            {
                var cost = Cost(request, key, out var days);
                rates.Add(new JObject
                {
                    ["service_type"] = key,
                    ["packaging_type"] = "package",
                    ["shipment_cost"] = cost,
                    ["estimated_delivery_days"] = days.ToString(),
                    ["estimated_delivery_date"] = DateTime.Today.AddDays(days).ToString("yyyy-MM-dd"),
                    ["is_guaranteed_service"] = key == "usps_priority_mail_express"
                });
            }
            ReplyJson(ctx, 200, rates);
        }

        private void Label(HttpListenerContext ctx, JObject request, string idempotencyKey)
        {
            if (!Guid.TryParse(idempotencyKey ?? "", out _)) { Error(ctx, 400, "invalid_idempotency_key", "The Idempotency-key header must be a UUID."); return; }
            if (idempotencyKeys.TryGetValue(idempotencyKey, out var earlier)) { ReplyJson(ctx, 200, labels[earlier]["response"]); return; }
            var problem = Check(request);
            var service = (string)request["service_type"];
            if (problem == null && (service == null || !Services.ContainsKey(service))) problem = "service_type " + service + " is not supported.";
            if (problem != null) { Error(ctx, 400, "invalid_request", problem); return; }
            var labelId = "lbl_" + Guid.NewGuid().ToString("N").Substring(0, 16);
            var trackingNumber = NextNumber("9400111", 15);
            var to = request["to_address"];
            var format = (string)request["label_options"]?["label_format"] ?? "zpl";
            var lines = new[] { "USPS " + service.Replace("usps_", "").Replace('_', ' ').ToUpperInvariant(), (string)to["name"] ?? (string)to["company_name"], (string)to["address_line1"], (string)to["city"] + " " + (string)to["state_province"] + " " + (string)to["postal_code"], trackingNumber };
            var data = format.StartsWith("zpl") ? Encoding.UTF8.GetBytes(LabelZpl(lines)) : LabelPng(lines);
            var response = new JObject
            {
                ["label_id"] = labelId,
                ["tracking_number"] = trackingNumber,
                ["service_type"] = service,
                ["shipment_cost"] = Cost(request, service, out _),
                ["labels"] = new JArray(new JObject { ["href"] = BaseUrl + "sera/v1/labels/" + labelId + "/document", ["label_data"] = Convert.ToBase64String(data) })
            };
            labels[labelId] = new JObject { ["response"] = response, ["status"] = "printed" };
            idempotencyKeys[idempotencyKey] = labelId;
            ReplyJson(ctx, 201, response);
        }

        private void Void(HttpListenerContext ctx, string labelId)
        {
            if (!labels.TryGetValue(labelId, out var label)) { Error(ctx, 404, "label_not_found", "Label " + labelId + " was not found."); return; }
            if ((string)label["status"] == "voided") { Error(ctx, 409, "label_already_voided", "Label " + labelId + " is already voided."); return; }
            label["status"] = "voided";
            ReplyJson(ctx, 200, new { label_id = labelId, status = "voided" });
        }
    }
}
