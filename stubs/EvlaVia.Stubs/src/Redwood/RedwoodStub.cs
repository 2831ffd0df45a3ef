// Stand-in for the Redwood process API as RedwoodWriter calls it: POST run/execute_process with the header x-api-key and
// the form fields process_id and payload (the shipping order as redwoodXml). It checks the key and the process id, and
// that the order is an "add" with a delivery number, a pick-up and a drop postal code, and items with weight and freight
// class; it prices the order from weight, freight class and zone, keeps it in memory with its execution id, job id and
// BOL number, and answers {"metadata":{"execution_id","job_id"}}. Refusals come as {"message"} with a 4xx status.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using EvlaVia.Stubs.Carriers;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.Redwood
{
    public class RedwoodStub : StubServer
    {
        private readonly string apiKey;
        private readonly string processId;
        private int lastJobId = 500000;

        /// <summary>Shipping orders taken, by execution id: delivery number, postal codes, weight, class, charge, job id and BOL number.</summary>
        public ConcurrentDictionary<string, JObject> Orders { get; } = new ConcurrentDictionary<string, JObject>();

        public RedwoodStub(string apiKey = "redwood-key", string processId = "redwood-process")
        {
            this.apiKey = apiKey;
            this.processId = processId;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var path = ctx.Request.Url.AbsolutePath.Trim('/');
            if (ctx.Request.HttpMethod != "POST" || path != "run/execute_process") { Refuse(ctx, 404, "No such resource: " + path); return; }
            if (ctx.Request.Headers["x-api-key"] != apiKey) { Refuse(ctx, 403, "Forbidden"); return; }
            var form = Form(body);
            if (form["process_id"] != processId) { Refuse(ctx, 400, "Unknown process_id " + form["process_id"] + "."); return; }

            XElement order;
            try { order = XDocument.Parse(form["payload"] ?? "").Root?.Element("shipppingOrderRequest"); }
            catch (System.Xml.XmlException ex) { Refuse(ctx, 400, "The payload is not XML: " + ex.Message); return; }
            var pickup = order?.Element("stops")?.Element("pickup");
            var drop = order?.Element("stops")?.Element("drop");
            var items = order?.Element("items")?.Elements("item").ToList();
            string deliveryNumber = (string)order?.Element("references")?.Element("primaryReference");
            string problem = order == null ? "The payload holds no shipping order."
                : (string)order.Element("Action") != "add" ? "Only the action add is supported."
                : string.IsNullOrWhiteSpace(deliveryNumber) ? "The primary reference (delivery number) is required."
                : string.IsNullOrWhiteSpace((string)pickup?.Element("PostalCode")) || string.IsNullOrWhiteSpace((string)drop?.Element("PostalCode")) ? "Pick-up and drop postal codes are required."
                : items.Count == 0 ? "At least one item is required."
                : items.Any(i => Number(i.Element("Weight")) <= 0 || Number(i.Element("FreightClass")) <= 0) ? "Every item needs a weight and a freight class."
                : null;
            if (problem != null) { Refuse(ctx, 400, problem); return; }

            // Per hundredweight growing with the freight class, 12% more a zone past zone 2, a minimum charge.
            int zone = CarrierStub.Zone((string)pickup.Element("PostalCode"), (string)drop.Element("PostalCode"));
            decimal freight = items.Sum(i => (decimal)Number(i.Element("Weight")) / 100m * (8m + 0.25m * (decimal)Number(i.Element("FreightClass"))));
            decimal charge = Math.Round(Math.Max(110m, freight * (1 + (zone - 2) * 0.12m)), 2);
            int jobId = Interlocked.Increment(ref lastJobId);
            var executionId = Guid.NewGuid().ToString();
            Orders[executionId] = new JObject
            {
                ["DeliveryNumber"] = deliveryNumber,
                ["PickupPostalCode"] = (string)pickup.Element("PostalCode"),
                ["DropPostalCode"] = (string)drop.Element("PostalCode"),
                ["Weight"] = items.Sum(i => Number(i.Element("Weight"))),
                ["FreightClass"] = string.Join(",", items.Select(i => (string)i.Element("FreightClass"))),
                ["Charge"] = charge,
                ["JobId"] = jobId.ToString(),
                ["BolNumber"] = "RW" + jobId
            };
            ReplyJson(ctx, 200, new { metadata = new { execution_id = executionId, job_id = jobId.ToString() } });
        }

        private static void Refuse(HttpListenerContext ctx, int status, string message) => ReplyJson(ctx, status, new { message });

        private static double Number(XElement element) =>
            double.TryParse((string)element, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0;
    }
}
