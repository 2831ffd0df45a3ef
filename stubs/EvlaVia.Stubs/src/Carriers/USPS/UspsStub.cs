// Stand-in for the USPS REST APIs (OAuth client-credentials token, domestic and international total-rates
// search, service standards, address verification, payment authorization, domestic labels paid with a payment
// authorization token it issued). Prices come from weight, zone, mail class (abroad, a domestic class name asks for
// its international counterpart) and price type; errors come as {"apiVersion", "error": {"code", "message", "errors": [...]}}.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.Carriers.USPS
{
    public class UspsStub : CarrierStub
    {
        // mail class -> description, base, per pound, days (0 = by zone)
        private static readonly Dictionary<string, Tuple<string, decimal, decimal, int>> Classes = new Dictionary<string, Tuple<string, decimal, decimal, int>>
        {
            { "USPS_GROUND_ADVANTAGE", Tuple.Create("USPS Ground Advantage Machinable Single-piece", 5.40m, 0.70m, 0) },
            { "PRIORITY_MAIL", Tuple.Create("Priority Mail Nonstandard Single-piece", 9.35m, 1.15m, 2) },
            { "PRIORITY_MAIL_EXPRESS", Tuple.Create("Priority Mail Express Nonstandard Single-piece", 30.45m, 2.60m, 1) },
            { "PARCEL_SELECT", Tuple.Create("Parcel Select Nonstandard Single-piece", 7.10m, 0.80m, 0) },
            { "MEDIA_MAIL", Tuple.Create("Media Mail Machinable Basic", 4.13m, 0.75m, 0) },
        };
        private static readonly Dictionary<string, Tuple<string, decimal, decimal, int>> InternationalClasses = new Dictionary<string, Tuple<string, decimal, decimal, int>>
        {
            { "FIRST-CLASS_PACKAGE_INTERNATIONAL_SERVICE", Tuple.Create("First-Class Package International Service", 16.75m, 3.10m, 10) },
            { "PRIORITY_MAIL_INTERNATIONAL", Tuple.Create("Priority Mail International", 44.10m, 4.20m, 8) },
            { "PRIORITY_MAIL_EXPRESS_INTERNATIONAL", Tuple.Create("Priority Mail Express International", 62.00m, 5.30m, 4) },
        };

        private readonly string clientId;
        private readonly string clientSecret;
        private readonly ConcurrentDictionary<string, bool> tokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, bool> paymentTokens = new ConcurrentDictionary<string, bool>();

        public UspsStub(string clientId = "usps-client", string clientSecret = "usps-secret")
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var path = PathOf(ctx);
            var method = ctx.Request.HttpMethod;
            if (method == "POST" && path == "oauth2/v3/token")
            {
                var request = JObject.Parse(body);
                if ((string)request["grant_type"] != "client_credentials" || (string)request["client_id"] != clientId || (string)request["client_secret"] != clientSecret)
                {
                    ReplyJson(ctx, 401, new { error = "invalid_client", error_description = "Client authentication failed." });
                    return;
                }
                var token = Guid.NewGuid().ToString("N");
                tokens[token] = true;
                ReplyJson(ctx, 200, new { access_token = token, token_type = "Bearer", issued_at = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), expires_in = 28799, status = "approved", scope = "addresses prices international-prices service-standards payments", client_id = clientId });
                return;
            }
            var api = "/" + path.Split('/').First() + "/v3";
            if (!tokens.ContainsKey(BearerToken(ctx)))
            {
                Error(ctx, api, 401, "UNAUTHORIZED", "Invalid or expired access token.", null);
                return;
            }
            if (method == "POST" && path == "prices/v3/total-rates/search") Rates(ctx, api, JObject.Parse(body), Classes);
            else if (method == "POST" && path == "international-prices/v3/total-rates/search") Rates(ctx, api, JObject.Parse(body), InternationalClasses);
            else if (method == "GET" && path == "service-standards/v3/estimates") Estimates(ctx, api);
            else if (method == "GET" && path == "addresses/v3/address") Address(ctx, api);
            else if (method == "POST" && path == "payments/v3/payment-authorization")
            {
                var roles = JObject.Parse(body)["roles"] as JArray;
                if (roles == null || roles.Count == 0) { Error(ctx, api, 400, "MISSING_ROLES", "At least one role is required.", "roles"); return; }
                var paymentToken = Guid.NewGuid().ToString("N");
                paymentTokens[paymentToken] = true;
                ReplyJson(ctx, 200, new { paymentAuthorizationToken = paymentToken, roles });
            }
            else if (method == "POST" && path == "labels/v3/label")
            {
                if (!paymentTokens.ContainsKey(ctx.Request.Headers["X-Payment-Authorization-Token"] ?? "")) { Error(ctx, api, 401, "INVALID_PAYMENT_TOKEN", "Invalid or missing payment authorization token.", "X-Payment-Authorization-Token"); return; }
                Label(ctx, api, JObject.Parse(body));
            }
            else Error(ctx, api, 404, "NOT_FOUND", "The resource " + path + " does not exist.", null);
        }

        private static void Error(HttpListenerContext ctx, string api, int status, string code, string message, string parameter) =>
            ReplyJson(ctx, status, new JObject
            {
                ["apiVersion"] = api,
                ["error"] = new JObject
                {
                    ["code"] = status.ToString(),
                    ["message"] = message,
                    ["errors"] = new JArray(new JObject { ["status"] = status.ToString(), ["code"] = code, ["title"] = message, ["detail"] = message, ["source"] = parameter == null ? null : new JObject { ["parameter"] = parameter } })
                }
            });

        private static void Rates(HttpListenerContext ctx, string api, JObject request, Dictionary<string, Tuple<string, decimal, decimal, int>> classes)
        {
            var international = classes == InternationalClasses;
            var origin = (string)request["originZIPCode"];
            var destination = international ? (string)request["foreignPostalCode"] : (string)request["destinationZIPCode"];
            if (string.IsNullOrWhiteSpace(origin) || (!international && string.IsNullOrWhiteSpace(destination)))
            {
                Error(ctx, api, 400, "INVALID_ZIP", "The origin and destination ZIP codes are required.", string.IsNullOrWhiteSpace(origin) ? "originZIPCode" : "destinationZIPCode");
                return;
            }
            var weight = ToDouble(request["weight"]);
            if (weight <= 0) { Error(ctx, api, 400, "INVALID_WEIGHT", "weight must be greater than 0.", "weight"); return; }
            var mailClass = ((string)request["mailClass"] ?? "").ToUpperInvariant().Replace(' ', '_');
            var wanted = mailClass == "" || mailClass == "ALL" ? classes.Keys.ToList() : classes.Keys.Where(k => k == mailClass || mailClass.StartsWith(k + "_") || k == mailClass + "_INTERNATIONAL").ToList();
            if (wanted.Count == 0) { Error(ctx, api, 400, "INVALID_MAIL_CLASS", "mailClass " + mailClass + " is not valid.", "mailClass"); return; }
            var priceType = ((string)request["priceType"] ?? "RETAIL").ToUpperInvariant();
            var zone = international ? 9 : Zone(origin, destination);
            var extras = ((request["extraServices"] as JArray) ?? new JArray()).Select(e => (int)e).ToList();
            var options = new JArray();
            foreach (var key in wanted)
            {
                var c = classes[key];
                var price = PriceOf(c, weight, zone, priceType);
                var extraServices = new JArray(extras.Select(e => new JObject { ["extraService"] = e.ToString(), ["name"] = "Extra service " + e, ["priceType"] = priceType, ["price"] = 1.25m }));
                options.Add(new JObject
                {
                    ["totalBasePrice"] = price,
                    ["rates"] = new JArray(new JObject { ["description"] = c.Item1, ["priceType"] = priceType, ["price"] = price, ["weight"] = weight, ["mailClass"] = key, ["zone"] = zone.ToString("00"), ["fees"] = new JArray() }),
                    ["extraServices"] = extraServices,
                    ["totalPrice"] = price + 1.25m * extras.Count
                });
            }
            ReplyJson(ctx, 200, new JObject { ["rateOptions"] = options });
        }

        // Retail prices in full, commercial and contract ones discounted.
        private static decimal PriceOf(Tuple<string, decimal, decimal, int> mailClass, double weight, int zone, string priceType) =>
            Math.Round(Price(mailClass.Item2, mailClass.Item3, weight, zone) * (priceType == "RETAIL" ? 1m : 0.85m), 2);

        // A label a package, priced as the rates search prices its mail class (commercial unless the package names a price type).
        private static void Label(HttpListenerContext ctx, string api, JObject request)
        {
            var package = request["packageDescription"];
            var origin = (string)request["fromAddress"]?["ZIPCode"];
            var destination = (string)request["toAddress"]?["ZIPCode"];
            if (string.IsNullOrWhiteSpace(origin) || string.IsNullOrWhiteSpace(destination))
            {
                Error(ctx, api, 400, "INVALID_ZIP", "The fromAddress and toAddress ZIP codes are required.", string.IsNullOrWhiteSpace(origin) ? "fromAddress.ZIPCode" : "toAddress.ZIPCode");
                return;
            }
            var weight = ToDouble(package?["weight"]);
            if (weight <= 0) { Error(ctx, api, 400, "INVALID_WEIGHT", "weight must be greater than 0.", "packageDescription.weight"); return; }
            var mailClass = (string)package["mailClass"] ?? "";
            if (!Classes.ContainsKey(mailClass)) { Error(ctx, api, 400, "INVALID_MAIL_CLASS", "mailClass " + mailClass + " is not valid.", "packageDescription.mailClass"); return; }
            var c = Classes[mailClass];
            var zone = Zone(origin, destination);
            var postage = PriceOf(c, weight, zone, ((string)package["priceType"] ?? "COMMERCIAL").ToUpperInvariant());
            var trackingNumber = NextNumber("9400", 18);
            var image = Label((string)request["imageInfo"]?["imageType"], c.Item1, (string)request["toAddress"]["firm"], (string)request["toAddress"]["city"] + " " + destination, trackingNumber);
            ReplyJson(ctx, 200, new JObject
            {
                ["labelMetadata"] = new JObject { ["trackingNumber"] = trackingNumber, ["postage"] = postage, ["zone"] = zone.ToString("00"), ["weight"] = weight, ["weightUOM"] = "LB" },
                ["labelImage"] = Convert.ToBase64String(image)
            });
        }

        private static void Estimates(HttpListenerContext ctx, string api)
        {
            var q = ctx.Request.QueryString;
            if (string.IsNullOrWhiteSpace(q["originZIPCode"]) || string.IsNullOrWhiteSpace(q["destinationZIPCode"]))
            {
                Error(ctx, api, 400, "INVALID_ZIP", "originZIPCode and destinationZIPCode are required.", "destinationZIPCode");
                return;
            }
            var zone = Zone(q["originZIPCode"], q["destinationZIPCode"]);
            var estimates = Classes.Where(c => string.IsNullOrEmpty(q["mailClass"]) || c.Key == q["mailClass"]).Select(c =>
            {
                var days = TransitDays(c.Value.Item4, zone);
                return new JObject
                {
                    ["mailClass"] = c.Key,
                    ["destinationType"] = "HOME_OR_BUSINESS",
                    ["acceptanceDateTime"] = DateTime.Today.AddHours(17),
                    ["serviceStandard"] = days.ToString(),
                    ["serviceStandardMessage"] = days + " Days",
                    ["delivery"] = new JObject { ["scheduledDeliveryDateTime"] = DateTime.Today.AddDays(days).AddHours(18), ["guaranteedDelivery"] = c.Key == "PRIORITY_MAIL_EXPRESS" }
                };
            });
            ReplyJson(ctx, 200, new JArray(estimates));
        }

        private static void Address(HttpListenerContext ctx, string api)
        {
            var q = ctx.Request.QueryString;
            if (string.IsNullOrWhiteSpace(q["streetAddress"]))
            {
                Error(ctx, api, 400, "MISSING_STREET", "streetAddress is required.", "streetAddress");
                return;
            }
            var zip = q["ZIPCode"] ?? "";
            if ((zip.Length != 5 || !zip.All(char.IsDigit)) && (string.IsNullOrWhiteSpace(q["city"]) || string.IsNullOrWhiteSpace(q["state"])))
            {
                Error(ctx, api, 400, "ADDRESS_NOT_FOUND", "Address Not Found.", "ZIPCode");
                return;
            }
            var street = q["streetAddress"].ToUpperInvariant();
            ReplyJson(ctx, 200, new JObject
            {
                ["firm"] = null,
                ["address"] = new JObject
                {
                    ["streetAddress"] = street,
                    ["city"] = (q["city"] ?? "").ToUpperInvariant(),
                    ["state"] = (q["state"] ?? "").ToUpperInvariant(),
                    ["ZIPCode"] = zip,
                    ["ZIPPlus4"] = q["ZIPPlus4"] ?? (Math.Abs(street.GetHashCode()) % 10000).ToString("0000")
                },
                ["additionalInfo"] = new JObject { ["DPVConfirmation"] = "Y", ["business"] = street.Contains("SUITE") || street.Contains("STE") ? "Y" : "N", ["vacant"] = "N" },
                ["corrections"] = new JArray(),
                ["matches"] = new JArray(new JObject { ["code"] = "31", ["text"] = "Single Response - exact match" })
            });
        }
    }
}
