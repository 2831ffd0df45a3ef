// Stand-in for the DHL eCommerce REST API: client-credentials token and domestic labels (PNG, base64) for
// packages kept in memory, priced from weight and zone. Errors come as {"type","title","invalidParams":[...]}.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.Carriers.DhlEcommerce
{
    public class DhlEcommerceStub : CarrierStub
    {
        private readonly string clientId;
        private readonly string clientSecret;
        private readonly ConcurrentDictionary<string, bool> tokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, JObject> packages = new ConcurrentDictionary<string, JObject>();

        public DhlEcommerceStub(string clientId = "dhl-client", string clientSecret = "dhl-secret")
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var path = PathOf(ctx);
            if (ctx.Request.HttpMethod == "POST" && path == "auth/v4/accesstoken")
            {
                var form = HttpUtility.ParseQueryString(body);
                if (form["grant_type"] != "client_credentials" || form["client_id"] != clientId || form["client_secret"] != clientSecret)
                {
                    ReplyJson(ctx, 401, new { type = "https://api.dhlecs.com/docs/errors/401.0000001", title = "Invalid client credentials" });
                    return;
                }
                var token = Guid.NewGuid().ToString("N");
                tokens[token] = true;
                ReplyJson(ctx, 200, new { access_token = token, client_id = clientId, token_type = "Bearer", expires_in = 3600 });
                return;
            }
            if (!tokens.ContainsKey(BearerToken(ctx)))
            {
                ReplyJson(ctx, 401, new { type = "https://api.dhlecs.com/docs/errors/401.0000002", title = "Unauthorized: invalid or expired access token" });
                return;
            }
            if (ctx.Request.HttpMethod == "POST" && path == "shipping/v4/label") Label(ctx, JObject.Parse(body));
            else ReplyJson(ctx, 404, new { type = "https://api.dhlecs.com/docs/errors/404.0000001", title = "Not found" });
        }

        private void Label(HttpListenerContext ctx, JObject request)
        {
            var invalid = new JArray();
            foreach (var field in new[] { "name", "address1", "city", "state", "country", "postalCode" })
                if (string.IsNullOrWhiteSpace((string)request["consigneeAddress"]?[field]))
                    invalid.Add(new JObject { ["name"] = field, ["path"] = "consigneeAddress." + field, ["reason"] = "must not be blank" });
            if (string.IsNullOrWhiteSpace((string)request["returnAddress"]?["postalCode"]))
                invalid.Add(new JObject { ["name"] = "postalCode", ["path"] = "returnAddress.postalCode", ["reason"] = "must not be blank" });
            var weight = ToDouble(request["packageDetail"]?["weight"]?["value"]);
            if (weight <= 0)
                invalid.Add(new JObject { ["name"] = "value", ["path"] = "packageDetail.weight.value", ["reason"] = "must be greater than 0" });
            if (invalid.Count > 0)
            {
                ReplyJson(ctx, 400, new JObject { ["type"] = "https://api.dhlecs.com/docs/errors/400.0106002", ["title"] = "Invalid label request", ["invalidParams"] = invalid });
                return;
            }
            var to = request["consigneeAddress"];
            var zone = Zone((string)request["returnAddress"]["postalCode"], (string)to["postalCode"]);
            var service = string.IsNullOrWhiteSpace((string)request["packageDetail"]["service"]) ? "GND" : (string)request["packageDetail"]["service"];
            var packageId = NextNumber("EV", 12);
            var trackingId = NextNumber("9261290", 15);
            packages[packageId] = new JObject { ["request"] = request, ["trackingId"] = trackingId, ["postage"] = Price(4.60m, 0.55m, weight, zone) };
            ReplyJson(ctx, 200, new JObject
            {
                ["timestamp"] = DateTime.UtcNow,
                ["pickup"] = request["pickup"],
                ["distributionCenter"] = request["distributionCenter"],
                ["orderedProductId"] = request["orderedProductId"],
                ["labels"] = new JArray(new JObject
                {
                    ["createdOn"] = DateTime.UtcNow,
                    ["packageId"] = packageId,
                    ["dhlPackageId"] = "GM" + packageId,
                    ["trackingId"] = trackingId,
                    ["labelData"] = Convert.ToBase64String(LabelPng("DHL eCommerce " + service, (string)to["name"], (string)to["address1"], (string)to["city"] + " " + (string)to["state"] + " " + (string)to["postalCode"], trackingId)),
                    ["encodeType"] = "BASE64",
                    ["format"] = "PNG",
                    ["labelDetail"] = new JObject { ["serviceLevel"] = service, ["outboundSortCode"] = "Z" + zone }
                })
            });
        }
    }
}
