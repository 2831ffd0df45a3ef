// Stand-in for the Banyan LTL REST API as BanyanWriter and BanyanReader call it: services/api/rest/PendingImport
// checks the user and the load, prices it from weight, freight class and pallets, and keeps it in memory with a load id
// and a BOL number (no PRO number until the carrier picks it up); services/api/rest/getLoadDetails answers the kept
// loads with their accepted quote. Wrong user names or passwords and loads it cannot rate get Banyan's error message.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.Banyan
{
    public class BanyanStub : StubServer
    {
        private readonly string userName;
        private readonly string password;
        private int lastLoadId = 100000;

        /// <summary>Loads imported, by load id: the load as posted, with its load info and accepted quote filled in.</summary>
        public ConcurrentDictionary<int, JObject> Loads { get; } = new ConcurrentDictionary<int, JObject>();

        public BanyanStub(string userName = "banyan", string password = "banyan")
        {
            this.userName = userName;
            this.password = password;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var path = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            var request = JObject.Parse(body);
            var auth = request["AuthenticationData"];
            if ((string)auth?["Username"] != userName || (string)auth?["Password"] != password)
            {
                ReplyJson(ctx, 200, new JObject { ["Success"] = false, ["ErrorMessage"] = "Invalid username or password.", ["Errors"] = new JArray("Invalid username or password.") });
                return;
            }
            if (path.EndsWith("/services/api/rest/PendingImport", StringComparison.OrdinalIgnoreCase))
                ReplyJson(ctx, 200, PendingImport(request));
            else if (path.EndsWith("/services/api/rest/getLoadDetails", StringComparison.OrdinalIgnoreCase))
                ReplyJson(ctx, 200, LoadDetails(request));
            else
                Reply(ctx, 404, "text/plain", "No such service: " + path);
        }

        private JObject PendingImport(JObject load)
        {
            var products = (load["Products"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            string zip = (string)load.SelectToken("Consignee.AddressInfo.Zipcode");
            string error = string.IsNullOrWhiteSpace(zip) ? "Consignee zip code is required."
                : products.Count == 0 ? "At least one product is required."
                : products.Any(p => Number(p["Weight"]) <= 0) ? "Every product needs a weight."
                : null;
            if (error != null)
                return new JObject { ["RatingComplete"] = false, ["ErrorMessage"] = error };

            int loadId = Interlocked.Increment(ref lastLoadId);
            load.Remove("AuthenticationData");
            var info = (JObject)load["Loadinfo"] ?? new JObject();
            info["LoadID"] = loadId.ToString();
            info["BOLNumber"] = "B" + loadId;
            info["ManifestID"] = "";
            info["ActualPickupDate"] = ((DateTime?)load.SelectToken("Shipper.Dock.ShipmentDateTime") ?? DateTime.Today).ToString("yyyy-MM-dd");
            load["Loadinfo"] = info;
            load["Status"] = "Pending";
            load["Quotes"] = new JArray(Quote(loadId, load, products));
            Loads[loadId] = load;
            return new JObject { ["Load"] = new JObject { ["Loadinfo"] = info.DeepClone() }, ["RatingComplete"] = true };
        }

        // Per hundredweight by freight class (the class is sent as its index, 1 = class 50 ... 18 = class 500),
        // a minimum charge, and a fee a pallet; the customer pays a 15% markup.
        private static JObject Quote(int loadId, JObject load, System.Collections.Generic.List<JObject> products)
        {
            decimal freight = products.Sum(p => (decimal)Number(p["Weight"]) / 100m * (12m + 1.5m * (decimal)Math.Max(1, Number(p["Class"]))));
            int pallets = (int)Number(load.SelectToken("RateServices[0].ShippingQty"));
            decimal net = Math.Round(Math.Max(95m, freight) + 15m * pallets, 2);
            return new JObject
            {
                ["LoadID"] = loadId, ["QuoteID"] = loadId * 10 + 1, ["CarrierName"] = "Stand-in Freight Lines", ["SCAC"] = "SFLTX",
                ["Accepted"] = true, ["TransitTime"] = 3,
                ["RawPrice"] = new JObject { ["NetPrice"] = net.ToString("0.00") },
                ["CustomerPrice"] = new JObject { ["NetPrice"] = Math.Round(net * 1.15m, 2).ToString("0.00") }
            };
        }

        private JObject LoadDetails(JObject request)
        {
            var details = new JArray();
            var errors = new JArray();
            foreach (int loadId in request["LoadIds"] ?? new JArray())
            {
                if (Loads.TryGetValue(loadId, out var load))
                    details.Add(load.DeepClone());
                else
                    errors.Add("Load " + loadId + " was not found.");
            }
            return new JObject { ["LoadDetails"] = details, ["Errors"] = errors, ["Success"] = errors.Count == 0 };
        }

        private static double Number(JToken token) =>
            double.TryParse((string)token, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0;
    }
}
