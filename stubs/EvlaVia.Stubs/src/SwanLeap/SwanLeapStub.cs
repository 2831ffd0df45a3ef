// Stand-in for the SwanLeap (EvneRo) shipment API and booking page as the SwanLeap LTL and parcel shippers and
// ShipmentTracker use them, for one API key: api/v5/shipment/create checks the key and the shipment (pick ticket, origin
// and destination postal codes, weight) and rates it (LTL from weight, freight class and zone; parcel from weight and zone
// when no package passes 150 lb), keeps it and answers its id and booking page; the booking page create_shipment/{id}/{key}
// lists the rates and books the one chosen, with a BOL number, a PRO number and a tracking number a package;
// api/v5/shipment/data, api/v5/shipment/bill_of_lading and api/v5/shipment/tracking_link answer from what it keeps, the
// last two with links to its bill of lading and tracking pages (bill_of_lading/{id}, track/{id}).
// Refusals come as {"success":false,"error","error_message"}, with status 200, as every answer carries its success flag.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Threading;
using EvlaVia.Stubs.Carriers;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.SwanLeap
{
    public class SwanLeapStub : StubServer
    {
        // carrier, name, SCAC, service, LTL or parcel, price factor
        private static readonly (string Carrier, string Name, string Scac, string Service, bool Ltl, decimal Factor)[] Offers =
        {
            ("estes", "Estes Express Lines", "EXLA", "LTL Standard", true, 1.00m),
            ("saia", "Saia LTL Freight", "SAIA", "LTL Standard", true, 1.07m),
            ("ups", "UPS", "UPSN", "UPS Ground", false, 1.00m),
        };
        // Freight class by density (pounds a cubic foot at least), when the goods name none.
        private static readonly double[] Densities = { 50, 35, 30, 22.5, 15, 13.5, 12, 10.5, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 };
        private static readonly double[] Classes = { 50, 55, 60, 65, 70, 77.5, 85, 92.5, 100, 110, 125, 150, 175, 200, 250, 300, 400, 500 };

        private readonly string apiKey;
        private int lastId = 700000;

        /// <summary>Shipments by id: the request, its rates, its status ("quoted" or "booked") and, once booked, the booking.</summary>
        public ConcurrentDictionary<string, JObject> Shipments { get; } = new ConcurrentDictionary<string, JObject>();

        public SwanLeapStub(string apiKey = "swanleap-key")
        {
            this.apiKey = apiKey;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var path = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
            if (path[0] == "create_shipment" && path.Length == 3)
            {
                BookingPage(ctx, path[1], path[2], ctx.Request.HttpMethod == "POST" ? Form(body)["rate"] : null);
                return;
            }
            if ((path[0] == "bill_of_lading" || path[0] == "track") && path.Length == 2 && Shipments.TryGetValue(path[1], out var booked) && booked["booking"] != null)
            {
                Page(ctx, 200, (path[0] == "track" ? "Tracking PRO " + booked["booking"]["pro_number"] : "Bill of lading " + booked["booking"]["bol_number"]), Describe(booked));
                return;
            }
            if (ctx.Request.HttpMethod != "POST" || path.Length != 4 || string.Join("/", path.Take(3)) != "api/v5/shipment")
            {
                Page(ctx, 404, "Not found", "No such resource.");
                return;
            }
            var request = JObject.Parse(body);
            if ((string)request["api_key"] != apiKey) { Refuse(ctx, "invalid_api_key", "The API key is not valid."); return; }
            if (path[3] == "create") { Create(ctx, request["shipment_request"]?.FirstOrDefault() as JObject); return; }
            if (path[3] == "tracking_link") { TrackingLink(ctx, (string)request["carrier"], (string)request["pro_number"]); return; }
            if (!Shipments.TryGetValue((string)request["shipment_id"] ?? "", out var shipment)) { Refuse(ctx, "not_found", "No shipment " + request["shipment_id"] + "."); return; }
            if (path[3] == "data") ReplyJson(ctx, 200, new JObject { ["success"] = true, ["shipment_data"] = Data(shipment) });
            else if (path[3] == "bill_of_lading" && shipment["booking"] != null) ReplyJson(ctx, 200, new JObject { ["success"] = true, ["shipment_id"] = shipment["id"], ["url"] = BaseUrl + "bill_of_lading/" + shipment["id"] });
            else if (path[3] == "bill_of_lading") Refuse(ctx, "not_booked", "The shipment is not booked yet.");
            else Refuse(ctx, "not_found", "No such call: " + path[3] + ".");
        }

        private static void Refuse(HttpListenerContext ctx, string error, string message) =>
            ReplyJson(ctx, 200, new JObject { ["success"] = false, ["error"] = error, ["error_message"] = message });

        private void Create(HttpListenerContext ctx, JObject shipment)
        {
            var lines = (shipment?["commodity_information"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            double weight = lines.Sum(l => Number(l["total_weight"]));
            string problem = shipment == null ? "shipment_request is required."
                : string.IsNullOrWhiteSpace((string)shipment["pick_ticket_number"]) ? "pick_ticket_number is required."
                : string.IsNullOrWhiteSpace((string)shipment["origin"]?["zip"]) || string.IsNullOrWhiteSpace((string)shipment["destination"]?["zip"]) ? "origin and destination zip are required."
                : lines.Count == 0 || weight <= 0 ? "commodity_information with a total_weight is required."
                : null;
            if (problem != null) { Refuse(ctx, "invalid_shipment", problem); return; }

            int packages = lines.Sum(l => Math.Max(1, (int)Number(l["freight_package_qty"])));
            double cubicFeet = lines.Sum(l => Number(l["package_length"]) * Number(l["package_width"]) * Number(l["package_height"]) * Math.Max(1, Number(l["freight_package_qty"]))) / 1728;
            string named = lines.SelectMany(l => l["goods_information"] ?? new JArray()).Select(g => (string)g["item_freight_class"]).FirstOrDefault(c => Number(c) > 0);
            double freightClass = named != null ? Number(named) : Classes[Array.FindIndex(Densities, d => cubicFeet <= 0 || weight / cubicFeet >= d)];
            int zone = CarrierStub.Zone((string)shipment["origin"]["zip"], (string)shipment["destination"]["zip"]);
            var rates = new JArray();
            foreach (var offer in Offers.Where(o => o.Ltl || lines.All(l => Number(l["total_weight"]) / Math.Max(1, Number(l["freight_package_qty"])) <= 150)))
            {
                decimal cost = offer.Ltl
                    ? Math.Max(120m, (decimal)weight / 100m * (8m + 0.25m * (decimal)freightClass) * (1 + (zone - 2) * 0.12m))
                    : CarrierStub.Price(9.50m, 0.95m, weight / packages, zone) * packages;
                cost = Math.Round(cost * offer.Factor, 2);
                rates.Add(new JObject
                {
                    ["carrier"] = offer.Carrier, ["carrier_human"] = offer.Name, ["service_human"] = offer.Service, ["scac"] = offer.Scac,
                    ["total_cost"] = "$" + cost.ToString("0.00"), ["customer_marked_up_cost"] = "$" + Math.Round(cost * 1.15m, 2).ToString("0.00"),
                    ["published_cost"] = "$" + Math.Round(cost * 1.30m, 2).ToString("0.00")
                });
            }
            var id = Interlocked.Increment(ref lastId).ToString();
            Shipments[id] = new JObject
            {
                ["id"] = id, ["status"] = "quoted", ["request"] = shipment, ["rates"] = rates, ["freight_class"] = freightClass,
                ["totals"] = new JObject { ["freight_package_qty"] = packages, ["handling_units"] = lines.Sum(l => (int)Number(l["handling_units"])), ["weight"] = weight }
            };
            ReplyJson(ctx, 200, new JObject { ["success"] = true, ["shipment_id"] = id, ["url"] = BaseUrl + "create_shipment/" + id + "/" + apiKey });
        }

        // The booking page the shippers open in their browser window; a rate chosen there books the shipment.
        private void BookingPage(HttpListenerContext ctx, string id, string key, string chosen)
        {
            if (key != apiKey || !Shipments.TryGetValue(id, out var shipment)) { Page(ctx, 404, "Not found", "No such shipment."); return; }
            var rates = (JArray)shipment["rates"];
            if (chosen != null && shipment["booking"] == null && int.TryParse(chosen, out int index) && index >= 0 && index < rates.Count)
            {
                var rate = rates[index];
                var offer = Offers.First(o => o.Carrier == (string)rate["carrier"]);
                var pro = CarrierStub.NextNumber(offer.Scac, 9);
                var tracking = Enumerable.Range(0, (int)shipment["totals"]["freight_package_qty"]).Select(_ => offer.Ltl ? pro : CarrierStub.NextNumber("1Z" + offer.Scac, 10));
                shipment["status"] = "booked";
                shipment["booking"] = new JObject
                {
                    ["selected_rate"] = rate, ["bol_number"] = "SL" + id, ["pro_number"] = pro, ["tracking_numbers"] = string.Join("<br />", tracking),
                    ["pickup_date"] = DateTime.Today.ToString("MM/dd/yyyy")
                };
            }
            var text = shipment["booking"] != null ? Describe(shipment)
                : string.Join("", rates.Select((r, i) => $"<form method=\"post\"><p>{r["carrier_human"]}, {r["service_human"]}: {r["customer_marked_up_cost"]} <button name=\"rate\" value=\"{i}\">Book</button></p></form>"));
            Page(ctx, 200, "Shipment " + id, text);
        }

        private void TrackingLink(HttpListenerContext ctx, string carrier, string proNumber)
        {
            var shipment = Shipments.Values.FirstOrDefault(s => (string)s["booking"]?["pro_number"] == proNumber && (string)s["booking"]["selected_rate"]["carrier"] == carrier);
            if (shipment == null) { Refuse(ctx, "not_found", "No " + carrier + " shipment with PRO number " + proNumber + "."); return; }
            ReplyJson(ctx, 200, new JObject { ["success"] = true, ["tracking_url"] = BaseUrl + "track/" + shipment["id"] });
        }

        private static JObject Data(JObject shipment)
        {
            var request = shipment["request"];
            var data = new JObject { ["shipment_status"] = shipment["status"], ["origin"] = request["origin"], ["destination"] = request["destination"], ["totals"] = shipment["totals"] };
            if (shipment["booking"] != null) data.Merge(shipment["booking"]);
            return data;
        }

        private static string Describe(JObject shipment)
        {
            var booking = shipment["booking"];
            var to = shipment["request"]["destination"];
            return $"<p>Booked with {booking["selected_rate"]["carrier_human"]} ({booking["selected_rate"]["scac"]}), {booking["selected_rate"]["customer_marked_up_cost"]}</p>"
                + $"<p>BOL {booking["bol_number"]}, PRO {booking["pro_number"]}, pick-up {booking["pickup_date"]}</p>"
                + $"<p>To {WebUtility.HtmlEncode((string)to["company"])}, {WebUtility.HtmlEncode((string)to["city"])} {to["zip"]}: {shipment["totals"]["freight_package_qty"]} packages, {shipment["totals"]["weight"]} lb, class {shipment["freight_class"]}</p>";
        }

        private static void Page(HttpListenerContext ctx, int status, string title, string html) =>
            Reply(ctx, status, "text/html", $"<html><head><title>{title}</title></head><body><h1>{title}</h1>{html}</body></html>");

        private static double Number(JToken token) =>
            double.TryParse((string)token, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0;
    }
}
