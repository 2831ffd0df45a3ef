// Stand-in for the UPS REST API (OAuth sign-in: validate-client, the sign-in page that answers at once with a
// redirect carrying an authorization code, code -> token, refresh, and the client-credentials token; Rate/Shop
// with time in transit, Ship with labels, Void, Track, Address validation). Shipments and tokens are kept in
// memory; rates come from weight, zone and service; errors come as {"response":{"errors":[{"code","message"}]}}.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.Carriers.UPS
{
    public class UpsStub : CarrierStub
    {
        // code -> name, base charge, charge per pound, days (0 = by zone)
        private static readonly Dictionary<string, Tuple<string, decimal, decimal, int>> Services = new Dictionary<string, Tuple<string, decimal, decimal, int>>
        {
            { "01", Tuple.Create("Next Day Air", 24.50m, 3.10m, 1) },
            { "02", Tuple.Create("2nd Day Air", 14.75m, 2.20m, 2) },
            { "03", Tuple.Create("Ground", 8.90m, 0.95m, 0) },
            { "12", Tuple.Create("3 Day Select", 11.40m, 1.60m, 3) },
            { "13", Tuple.Create("Next Day Air Saver", 21.30m, 2.80m, 1) },
            { "14", Tuple.Create("Next Day Air Early", 55.00m, 3.50m, 1) },
            { "59", Tuple.Create("2nd Day Air A.M.", 16.80m, 2.40m, 2) },
            { "92", Tuple.Create("SurePost Less than 1 lb", 7.20m, 0.50m, 0) },
            { "93", Tuple.Create("SurePost 1 lb or greater", 8.10m, 0.85m, 0) },
            { "07", Tuple.Create("Worldwide Express", 62.00m, 6.50m, 2) },
            { "08", Tuple.Create("Worldwide Expedited", 48.00m, 5.20m, 4) },
            { "11", Tuple.Create("Standard", 21.00m, 2.10m, 0) },
            { "54", Tuple.Create("Worldwide Express Plus", 95.00m, 7.00m, 1) },
            { "65", Tuple.Create("Worldwide Saver", 58.00m, 6.10m, 2) },
        };
        private static readonly string[] DomesticShop = { "01", "02", "03", "12", "13", "14", "59" };
        private static readonly string[] InternationalShop = { "07", "08", "11", "54", "65" };

        private readonly string clientId;
        private readonly string clientSecret;
        private readonly string redirectUri;
        private readonly ConcurrentDictionary<string, bool> tokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, string> codes = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, bool> refreshTokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, JObject> shipments = new ConcurrentDictionary<string, JObject>();

        /// <param name="accessToken">A token the stand-in accepts from the start, besides those it issues.</param>
        /// <param name="redirectUri">The sign-in redirect registered for the client (the app setting Redirect_URL).</param>
        public UpsStub(string clientId = "ups-client", string clientSecret = "ups-secret", string accessToken = "ups-token", string redirectUri = "http://127.0.0.1:5080/OAuth/UPS")
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
            this.redirectUri = redirectUri;
            tokens[accessToken] = true;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var path = PathOf(ctx);
            var method = ctx.Request.HttpMethod;

            if (path.StartsWith("security/v1/oauth/"))
            {
                SignIn(ctx, path.Substring("security/v1/oauth/".Length), method, ctx.Request.QueryString, Form(body));
                return;
            }
            if (!tokens.ContainsKey(BearerToken(ctx)))
            {
                Error(ctx, 401, "250002", "Invalid Authentication Information.");
                return;
            }

            if (method == "POST" && path.StartsWith("api/rating/"))
                Rate(ctx, JObject.Parse(body), path.EndsWith("/Shop"), ctx.Request.QueryString["additionalinfo"] == "timeintransit");
            else if (method == "POST" && path.StartsWith("api/shipments/") && path.EndsWith("/ship"))
                Ship(ctx, JObject.Parse(body));
            else if (method == "DELETE" && path.StartsWith("api/shipments/") && path.Contains("/void/cancel/"))
                Void(ctx, path.Substring(path.LastIndexOf('/') + 1));
            else if (method == "GET" && path.StartsWith("api/track/v1/details/"))
                Track(ctx, path.Substring(path.LastIndexOf('/') + 1));
            else if (method == "POST" && path.StartsWith("api/addressvalidation/"))
                Address(ctx, JObject.Parse(body), path.Substring(path.LastIndexOf('/') + 1));
            else
                Error(ctx, 404, "10001", "The resource " + path + " does not exist.");
        }

        // validate-client, the sign-in page, code or client credentials -> token, refresh token -> token.
        private void SignIn(HttpListenerContext ctx, string call, string method, System.Collections.Specialized.NameValueCollection query, System.Collections.Specialized.NameValueCollection form)
        {
            if (method == "GET" && (call == "validate-client" || call == "authorize"))
            {
                if (query["client_id"] != clientId || query["redirect_uri"] != redirectUri || (call == "authorize" && query["response_type"] != "code"))
                    Error(ctx, 401, "10400", "Invalid/Missing ClientId or redirect_uri.");
                else if (call == "validate-client")
                    ReplyJson(ctx, 200, new { result = "success", type = "ups_com_api", LassoRedirectURL = BaseUrl + "security/v1/oauth/authorize" });
                else
                {
                    // The account holder signs in at once; the browser goes back to the registered redirect with a code.
                    var code = Guid.NewGuid().ToString("N");
                    codes[code] = redirectUri;
                    var redirect = redirectUri + (redirectUri.Contains("?") ? "&" : "?") + "code=" + code;
                    ctx.Response.Redirect(redirect);
                    Reply(ctx, 302, "text/plain", redirect);
                }
                return;
            }
            if (method != "POST" || (call != "token" && call != "refresh")) { Error(ctx, 404, "10001", "The resource security/v1/oauth/" + call + " does not exist."); return; }
            if (!BasicMatches(ctx, clientId, clientSecret)) { Error(ctx, 401, "10401", "ClientId is Invalid"); return; }
            var grant = form["grant_type"];
            bool granted = call == "refresh" ? grant == "refresh_token" && refreshTokens.TryRemove(form["refresh_token"] ?? "", out _)
                : grant == "authorization_code" ? codes.TryRemove(form["code"] ?? "", out var redirectedTo) && redirectedTo == form["redirect_uri"]
                : grant == "client_credentials";
            if (!granted) { Error(ctx, 401, "10403", "The authorization code or refresh token is invalid or expired."); return; }
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = true;
            var issuedAt = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
            var answer = new JObject { ["token_type"] = "Bearer", ["issued_at"] = issuedAt, ["client_id"] = clientId, ["access_token"] = token, ["expires_in"] = "14399", ["status"] = "approved" };
            if (grant != "client_credentials")
            {
                var refresh = Guid.NewGuid().ToString("N");
                refreshTokens[refresh] = true;
                answer["refresh_token"] = refresh;
                answer["refresh_token_issued_at"] = issuedAt;
                answer["refresh_token_expires_in"] = "5183999";
            }
            ReplyJson(ctx, 200, answer);
        }

        private static void Error(HttpListenerContext ctx, int status, string code, string message) =>
            ReplyJson(ctx, status, new { response = new { errors = new[] { new { code, message } } } });

        private static JArray AsArray(JToken token) => token == null ? new JArray() : token as JArray ?? new JArray(token);

        private static double Pounds(JToken weight)
        {
            var value = ToDouble(weight?["Weight"]);
            return (string)weight?["UnitOfMeasurement"]?["Code"] == "OZS" ? value / 16 : value;
        }

        private static string CheckAddresses(JObject shipment)
        {
            foreach (var party in new[] { "Shipper", "ShipTo" })
            {
                var address = shipment[party]?["Address"];
                if (string.IsNullOrWhiteSpace((string)address?["PostalCode"]) && (string)address?["CountryCode"] == "US")
                    return party + " postal code is missing or invalid.";
                if (string.IsNullOrWhiteSpace((string)address?["CountryCode"]))
                    return party + " country code is missing.";
            }
            return null;
        }

        private static JObject Charges(JObject shipment, string code, out int days)
        {
            var service = Services[code];
            var from = shipment["ShipFrom"]?["Address"] ?? shipment["Shipper"]["Address"];
            var to = shipment["ShipTo"]["Address"];
            var zone = Zone((string)from["PostalCode"], (string)to["PostalCode"], (string)from["CountryCode"], (string)to["CountryCode"]);
            var total = AsArray(shipment["Package"]).Sum(p => Price(service.Item2, service.Item3, Pounds(p["PackageWeight"]), zone));
            var residential = to["ResidentialAddressIndicator"] != null;
            if (residential) total += 4.85m;
            days = TransitDays(service.Item4, zone);
            var result = new JObject
            {
                ["Service"] = new JObject { ["Code"] = code, ["Description"] = service.Item1 },
                ["TotalCharges"] = new JObject { ["CurrencyCode"] = "USD", ["MonetaryValue"] = total.ToString("0.00") },
                ["NegotiatedRateCharges"] = new JObject { ["TotalCharge"] = new JObject { ["CurrencyCode"] = "USD", ["MonetaryValue"] = Math.Round(total * 0.82m, 2).ToString("0.00") } }
            };
            if (residential) result["ItemizedCharges"] = new JArray(new JObject { ["Code"] = "270", ["CurrencyCode"] = "USD", ["MonetaryValue"] = "4.85" });
            return result;
        }

        private void Rate(HttpListenerContext ctx, JObject request, bool shop, bool timeInTransit)
        {
            var shipment = (JObject)request["RateRequest"]?["Shipment"];
            var problem = shipment == null ? "Missing Shipment." : CheckAddresses(shipment);
            if (problem != null) { Error(ctx, 400, "111210", problem); return; }
            var domestic = (string)shipment["Shipper"]["Address"]["CountryCode"] == (string)shipment["ShipTo"]["Address"]["CountryCode"];
            var codes = shop ? (domestic ? DomesticShop : InternationalShop) : new[] { (string)shipment["Service"]?["Code"] ?? "" };
            if (codes.Any(c => !Services.ContainsKey(c))) { Error(ctx, 400, "111100", "The requested service is invalid from the selected origin."); return; }
            var rated = new JArray();
            foreach (var code in codes)
            {
                var charges = Charges(shipment, code, out var days);
                if (timeInTransit)
                    charges["TimeInTransit"] = new JObject
                    {
                        ["PackageBillType"] = "03",
                        ["ServiceSummary"] = new JObject
                        {
                            ["Service"] = new JObject { ["Description"] = Services[code].Item1 },
                            ["GuaranteedIndicator"] = Services[code].Item4 > 0 ? "" : null,
                            ["SaturdayDelivery"] = "0",
                            ["EstimatedArrival"] = new JObject { ["BusinessDaysInTransit"] = days.ToString(), ["Arrival"] = new JObject { ["Date"] = DateTime.Today.AddDays(days).ToString("yyyyMMdd") } }
                        }
                    };
                rated.Add(charges);
            }
            ReplyJson(ctx, 200, new JObject
            {
                ["RateResponse"] = new JObject
                {
                    ["Response"] = new JObject { ["ResponseStatus"] = new JObject { ["Code"] = "1", ["Description"] = "Success" } },
                    ["RatedShipment"] = rated.Count == 1 ? rated[0] : rated
                }
            });
        }

        private void Ship(HttpListenerContext ctx, JObject request)
        {
            var shipment = (JObject)request["ShipmentRequest"]?["Shipment"];
            var problem = shipment == null ? "Missing Shipment." : CheckAddresses(shipment);
            if (problem == null && string.IsNullOrWhiteSpace((string)shipment["Shipper"]["ShipperNumber"])) problem = "Missing or invalid shipper number.";
            if (problem != null) { Error(ctx, 400, "120100", problem); return; }
            var code = (string)shipment["Service"]?["Code"] ?? "03";
            if (!Services.ContainsKey(code)) { Error(ctx, 400, "121210", "The requested service is unavailable between the selected locations."); return; }
            var charges = Charges(shipment, code, out _);
            var account = ((string)shipment["Shipper"]["ShipperNumber"]).PadRight(6, '0').Substring(0, 6);
            var format = (string)request["ShipmentRequest"]["LabelSpecification"]?["LabelImageFormat"]?["Code"] ?? "GIF";
            var to = shipment["ShipTo"];
            var packages = new JArray();
            foreach (var package in AsArray(shipment["Package"]))
            {
                var trackingNumber = NextNumber("1Z" + account + code, 8);
                packages.Add(new JObject
                {
                    ["TrackingNumber"] = trackingNumber,
                    ["ShippingLabel"] = new JObject
                    {
                        ["ImageFormat"] = new JObject { ["Code"] = format },
                        ["GraphicImage"] = Convert.ToBase64String(Label(format, "UPS " + Services[code].Item1, (string)to["Name"], (string)to["Address"]["City"] + " " + (string)to["Address"]["PostalCode"], trackingNumber))
                    }
                });
            }
            var id = (string)packages[0]["TrackingNumber"];
            shipments[id] = new JObject { ["Shipment"] = shipment, ["Packages"] = packages, ["Status"] = "M", ["Created"] = DateTime.Today.ToString("yyyyMMdd") };
            ReplyJson(ctx, 200, new JObject
            {
                ["ShipmentResponse"] = new JObject
                {
                    ["Response"] = new JObject { ["ResponseStatus"] = new JObject { ["Code"] = "1", ["Description"] = "Success" } },
                    ["ShipmentResults"] = new JObject
                    {
                        ["ShipmentCharges"] = new JObject { ["TotalCharges"] = charges["TotalCharges"] },
                        ["NegotiatedRateCharges"] = charges["NegotiatedRateCharges"],
                        ["ShipmentIdentificationNumber"] = id,
                        ["PackageResults"] = packages.Count == 1 ? packages[0] : packages
                    }
                }
            });
        }

        private void Void(HttpListenerContext ctx, string id)
        {
            if (!shipments.TryGetValue(id, out var shipment) || (string)shipment["Status"] == "VOID")
            {
                Error(ctx, 400, "190117", "The shipment " + id + " cannot be voided: no such shipment, or it is already voided.");
                return;
            }
            shipment["Status"] = "VOID";
            ReplyJson(ctx, 200, new JObject
            {
                ["VoidShipmentResponse"] = new JObject
                {
                    ["Response"] = new JObject { ["ResponseStatus"] = new JObject { ["Code"] = "1", ["Description"] = "Success" } },
                    ["SummaryResult"] = new JObject { ["Status"] = new JObject { ["Code"] = "1", ["Description"] = "Voided" } }
                }
            });
        }

        private void Track(HttpListenerContext ctx, string trackingNumber)
        {
            var shipment = shipments.Values.FirstOrDefault(s => s["Packages"].Any(p => (string)p["TrackingNumber"] == trackingNumber));
            if (shipment == null) { Error(ctx, 404, "TW0001", "Tracking Information Not Found"); return; }
            var from = shipment["Shipment"]["Shipper"]["Address"];
            var to = shipment["Shipment"]["ShipTo"]["Address"];
            var voided = (string)shipment["Status"] == "VOID";
            var days = TransitDays(Services[(string)shipment["Shipment"]["Service"]?["Code"] ?? "03"].Item4, Zone((string)from["PostalCode"], (string)to["PostalCode"]));
            ReplyJson(ctx, 200, new JObject
            {
                ["trackResponse"] = new JObject
                {
                    ["shipment"] = new JArray(new JObject
                    {
                        ["inquiryNumber"] = trackingNumber,
                        ["package"] = new JArray(new JObject
                        {
                            ["activity"] = new JArray(new JObject
                            {
                                ["date"] = (string)shipment["Created"],
                                ["status"] = voided
                                    ? new JObject { ["type"] = "X", ["code"] = "VS", ["description"] = "Voided Information Received" }
                                    : new JObject { ["type"] = "M", ["code"] = "MP", ["description"] = "Shipper created a label, UPS has not received the package yet." },
                                ["location"] = new JObject { ["address"] = new JObject { ["city"] = from["City"], ["stateProvince"] = from["StateProvinceCode"], ["countryCode"] = from["CountryCode"] } }
                            }),
                            ["deliveryDate"] = new JArray(new JObject { ["type"] = "EDD", ["date"] = DateTime.ParseExact((string)shipment["Created"], "yyyyMMdd", null).AddDays(days).ToString("yyyyMMdd") })
                        })
                    })
                }
            });
        }

        private void Address(HttpListenerContext ctx, JObject request, string option)
        {
            var address = request["XAVRequest"]?["AddressKeyFormat"];
            if (address == null || string.IsNullOrWhiteSpace((string)address["CountryCode"])) { Error(ctx, 400, "264002", "Country Code is invalid or missing."); return; }
            var postal = (string)address["PostcodePrimaryLow"] ?? "";
            var valid = postal.Length == 5 && postal.All(char.IsDigit) && !string.IsNullOrWhiteSpace((string)address["PoliticalDivision2"]) && !string.IsNullOrWhiteSpace((string)address["PoliticalDivision1"]);
            // Commercial when a company name is given, else residential.
            var classification = string.IsNullOrWhiteSpace((string)address["ConsigneeName"])
                ? new JObject { ["Code"] = "2", ["Description"] = "Residential" }
                : new JObject { ["Code"] = "1", ["Description"] = "Commercial" };
            var response = new JObject { ["Response"] = new JObject { ["ResponseStatus"] = new JObject { ["Code"] = "1", ["Description"] = "Success" } } };
            if (valid)
            {
                response["ValidAddressIndicator"] = "";
                if (option != "1") response["AddressClassification"] = classification;
                response["Candidate"] = new JObject { ["AddressClassification"] = classification, ["AddressKeyFormat"] = address };
            }
            else response["NoCandidatesIndicator"] = "";
            ReplyJson(ctx, 200, new JObject { ["XAVResponse"] = response });
        }
    }
}
