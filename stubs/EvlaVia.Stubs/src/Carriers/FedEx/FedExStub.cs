// Stand-in for the FedEx REST API: client-credentials token, rate quotes (list and account rates with
// transit times) from weight, zone and service, shipments with labels kept in memory (with the shipper they came from), and cancel.
// Errors come as {"transactionId","errors":[{"code","message"}]}.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.Carriers.FedEx
{
    public class FedExStub : CarrierStub
    {
        // service type -> code, name, base, per pound, days (0 = by zone)
        private static readonly Dictionary<string, Tuple<string, string, decimal, decimal, int>> Services = new Dictionary<string, Tuple<string, string, decimal, decimal, int>>
        {
            { "FIRST_OVERNIGHT", Tuple.Create("06", "FedEx First Overnight", 58.00m, 3.40m, 1) },
            { "PRIORITY_OVERNIGHT", Tuple.Create("01", "FedEx Priority Overnight", 32.00m, 3.00m, 1) },
            { "STANDARD_OVERNIGHT", Tuple.Create("05", "FedEx Standard Overnight", 27.50m, 2.70m, 1) },
            { "FEDEX_2_DAY_AM", Tuple.Create("49", "FedEx 2Day AM", 19.00m, 2.10m, 2) },
            { "FEDEX_2_DAY", Tuple.Create("03", "FedEx 2Day", 15.80m, 1.90m, 2) },
            { "FEDEX_EXPRESS_SAVER", Tuple.Create("20", "FedEx Express Saver", 13.20m, 1.50m, 3) },
            { "FEDEX_GROUND", Tuple.Create("92", "FedEx Ground", 9.10m, 0.95m, 0) },
            { "GROUND_HOME_DELIVERY", Tuple.Create("90", "FedEx Home Delivery", 9.60m, 0.95m, 0) },
        };
        private static readonly string[] Days = { "UNKNOWN", "ONE_DAY", "TWO_DAYS", "THREE_DAYS", "FOUR_DAYS", "FIVE_DAYS", "SIX_DAYS", "SEVEN_DAYS", "EIGHT_DAYS" };

        private readonly string clientId;
        private readonly string clientSecret;
        private readonly ConcurrentDictionary<string, bool> tokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, JObject> shipments = new ConcurrentDictionary<string, JObject>();

        /// <summary>The shipments made, by master tracking number: status, pieces and shipper.</summary>
        public IReadOnlyDictionary<string, JObject> Shipments => shipments;

        public FedExStub(string clientId = "fedex-client", string clientSecret = "fedex-secret")
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var path = PathOf(ctx);
            var method = ctx.Request.HttpMethod;
            if (method == "POST" && path == "oauth/token")
            {
                var form = Form(body);
                if (form["grant_type"] != "client_credentials" || form["client_id"] != clientId || form["client_secret"] != clientSecret)
                {
                    Error(ctx, 401, "NOT.AUTHORIZED.ERROR", "The given client credentials were not valid. Please modify your request and try again.");
                    return;
                }
                var token = Guid.NewGuid().ToString("N");
                tokens[token] = true;
                ReplyJson(ctx, 200, new { access_token = token, token_type = "bearer", expires_in = 3599, scope = "CXS" });
                return;
            }
            if (!tokens.ContainsKey(BearerToken(ctx)))
            {
                Error(ctx, 401, "NOT.AUTHORIZED.ERROR", "The given JWT is invalid. Please modify your request and try again.");
                return;
            }
            if (method == "POST" && path == "rate/v1/rates/quotes") Rate(ctx, JObject.Parse(body));
            else if (method == "POST" && path == "ship/v1/shipments") Ship(ctx, JObject.Parse(body));
            else if (method == "PUT" && path == "ship/v1/shipments/cancel") Cancel(ctx, JObject.Parse(body));
            else Error(ctx, 404, "NOT.FOUND.ERROR", "The resource " + path + " was not found.");
        }

        private static void Error(HttpListenerContext ctx, int status, string code, string message) =>
            ReplyJson(ctx, status, new { transactionId = Guid.NewGuid().ToString(), errors = new[] { new { code, message } } });

        private static string Check(JToken shipment, JToken recipient)
        {
            if (string.IsNullOrWhiteSpace((string)shipment?["shipper"]?["address"]?["postalCode"])) return "SHIPPER.POSTALCODE.INVALID";
            if (string.IsNullOrWhiteSpace((string)recipient?["address"]?["postalCode"])) return "RECIPIENT.POSTALCODE.INVALID";
            if (string.IsNullOrWhiteSpace((string)recipient?["address"]?["countryCode"])) return "RECIPIENT.COUNTRYCODE.INVALID";
            if (!(shipment["requestedPackageLineItems"] is JArray items) || items.Count == 0) return "PACKAGE.LINEITEMS.REQUIRED";
            return null;
        }

        private static decimal Charge(string service, JToken shipper, JToken recipient, JToken item, out int zone, out int days)
        {
            var s = Services[service];
            zone = Zone((string)shipper["address"]["postalCode"], (string)recipient["address"]["postalCode"], (string)shipper["address"]["countryCode"], (string)recipient["address"]["countryCode"]);
            days = TransitDays(s.Item5, zone);
            var weight = ToDouble(item["weight"]?["value"]);
            if ((string)item["weight"]?["units"] == "KG") weight *= 2.20462;
            return Price(s.Item3, s.Item4, weight, zone);
        }

        private void Rate(HttpListenerContext ctx, JObject request)
        {
            var shipment = request["requestedShipment"];
            var problem = Check(shipment, shipment?["recipient"]);
            var service = (string)shipment?["serviceType"];
            if (problem == null && service != null && !Services.ContainsKey(service)) problem = "SERVICE.TYPE.INVALID";
            if (problem != null) { Error(ctx, 400, problem, "The rate request is not valid: " + problem); return; }
            var details = new JArray();
            foreach (var key in service == null ? Services.Keys.ToList() : new List<string> { service })
            {
                int zone = 0, days = 0;
                var list = shipment["requestedPackageLineItems"].Sum(i => Charge(key, shipment["shipper"], shipment["recipient"], i, out zone, out days));
                if ((bool?)shipment["recipient"]["address"]["residential"] == true) list += 5.10m;
                var fuel = 14.5m;
                Func<string, decimal, JObject> rated = (type, amount) => new JObject
                {
                    ["rateType"] = type,
                    ["totalNetCharge"] = amount,
                    ["shipmentRateDetail"] = new JObject { ["rateZone"] = zone.ToString(), ["fuelSurchargePercent"] = fuel }
                };
                details.Add(new JObject
                {
                    ["serviceType"] = key,
                    ["serviceName"] = Services[key].Item2,
                    ["serviceDescription"] = new JObject { ["code"] = Services[key].Item1, ["description"] = Services[key].Item2 },
                    ["ratedShipmentDetails"] = new JArray(rated("LIST", list), rated("ACCOUNT", Math.Round(list * 0.78m, 2))),
                    ["operationalDetail"] = new JObject { ["deliveryDate"] = DateTime.Today.AddDays(days).ToString("yyyy-MM-ddT20:00:00"), ["transitTime"] = days < Days.Length ? Days[days] : "UNKNOWN" },
                    ["commit"] = new JObject { ["saturdayDelivery"] = false }
                });
            }
            ReplyJson(ctx, 200, new JObject { ["transactionId"] = Guid.NewGuid().ToString(), ["output"] = new JObject { ["rateReplyDetails"] = details, ["quoteDate"] = DateTime.Today.ToString("yyyy-MM-dd") } });
        }

        private void Ship(HttpListenerContext ctx, JObject request)
        {
            var shipment = request["requestedShipment"];
            var recipient = (shipment?["recipients"] as JArray)?.FirstOrDefault();
            var problem = Check(shipment, recipient);
            var service = (string)shipment?["serviceType"];
            if (problem == null && (service == null || !Services.ContainsKey(service))) problem = "SERVICE.TYPE.INVALID";
            if (problem != null) { Error(ctx, 400, problem, "The shipment request is not valid: " + problem); return; }
            var format = (string)shipment["labelSpecification"]?["imageType"] ?? "PDF";
            var pieces = new JArray();
            var packages = new JArray();
            decimal total = 0;
            string master = null;
            foreach (var item in shipment["requestedPackageLineItems"])
            {
                var charge = Charge(service, shipment["shipper"], recipient, item, out _, out _);
                total += charge;
                var trackingNumber = NextNumber("7", 11);
                master = master ?? trackingNumber;
                var label = Label(format, Services[service].Item2, (string)recipient["contact"]?["companyName"], (string)recipient["address"]["city"] + " " + (string)recipient["address"]["postalCode"], trackingNumber);
                pieces.Add(new JObject
                {
                    ["masterTrackingNumber"] = master,
                    ["trackingNumber"] = trackingNumber,
                    ["packageDocuments"] = new JArray(new JObject { ["contentType"] = "LABEL", ["docType"] = format, ["encodedLabel"] = Convert.ToBase64String(label), ["copiesToPrint"] = 1 })
                });
                packages.Add(new JObject
                {
                    ["sequenceNumber"] = int.TryParse((string)item["sequenceNumber"], out var n) ? n : packages.Count + 1,
                    ["packageRating"] = new JObject { ["packageRateDetails"] = new JArray(
                        new JObject { ["rateType"] = "PAYOR_LIST_PACKAGE", ["netCharge"] = charge },
                        new JObject { ["rateType"] = "PAYOR_ACCOUNT_PACKAGE", ["netCharge"] = Math.Round(charge * 0.78m, 2) }) }
                });
            }
            shipments[master] = new JObject { ["status"] = "CONFIRMED", ["pieces"] = pieces, ["shipper"] = shipment["shipper"] };
            ReplyJson(ctx, 200, new JObject
            {
                ["transactionId"] = Guid.NewGuid().ToString(),
                ["output"] = new JObject
                {
                    ["transactionShipments"] = new JArray(new JObject
                    {
                        ["masterTrackingNumber"] = master,
                        ["serviceType"] = service,
                        ["shipDatestamp"] = (string)shipment["shipDatestamp"],
                        ["pieceResponses"] = pieces,
                        ["completedShipmentDetail"] = new JObject
                        {
                            ["shipmentRating"] = new JObject { ["shipmentRateDetails"] = new JArray(
                                new JObject { ["rateType"] = "PAYOR_LIST_PACKAGE", ["totalNetCharge"] = total },
                                new JObject { ["rateType"] = "PAYOR_ACCOUNT_PACKAGE", ["totalNetCharge"] = Math.Round(total * 0.78m, 2) }) },
                            ["completedPackageDetails"] = packages
                        }
                    })
                }
            });
        }

        private void Cancel(HttpListenerContext ctx, JObject request)
        {
            var trackingNumber = (string)request["trackingNumber"] ?? "";
            var shipment = shipments.FirstOrDefault(s => s.Key == trackingNumber || s.Value["pieces"].Any(p => (string)p["trackingNumber"] == trackingNumber)).Value;
            if (shipment == null || (string)shipment["status"] == "CANCELLED")
            {
                Error(ctx, 400, "TRACKINGNUMBER.NOT.FOUND", "The tracking number " + trackingNumber + " was not found or is already cancelled.");
                return;
            }
            shipment["status"] = "CANCELLED";
            ReplyJson(ctx, 200, new { transactionId = Guid.NewGuid().ToString(), output = new { cancelledShipment = true, successMessage = true } });
        }
    }
}
