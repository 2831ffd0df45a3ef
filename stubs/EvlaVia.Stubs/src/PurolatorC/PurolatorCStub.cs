// Stand-in for the PurolatorC shipping web API that EvlaVia.CarrierApi.PurolatorC.V1.PurolatorShipApi calls:
// GET account (credentials check), POST rates, POST shipments. It checks the basic credentials and the request,
// prices it from service, weight and options (CAD, 13% tax), and answers a shipment with PINs and one label a
// piece (a one-page PDF, or ZPL/DPL text). Errors come as {"errors":[{"code","description","additionalInformation"}]}.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.PurolatorC
{
    public class PurolatorCStub : StubServer
    {
        // service -> base charge, charge per kg, days in transit
        private static readonly Dictionary<string, Tuple<decimal, decimal, int>> Services = new Dictionary<string, Tuple<decimal, decimal, int>>
        {
            { "PurolatorExpress9AM", Tuple.Create(38.00m, 2.40m, 1) },
            { "PurolatorExpress10:30AM", Tuple.Create(31.00m, 2.20m, 1) },
            { "PurolatorExpress12PM", Tuple.Create(27.00m, 2.00m, 1) },
            { "PurolatorExpress", Tuple.Create(22.00m, 1.80m, 1) },
            { "PurolatorExpressEvening", Tuple.Create(24.00m, 1.90m, 1) },
            { "PurolatorGround9AM", Tuple.Create(26.00m, 1.10m, 3) },
            { "PurolatorGround10:30AM", Tuple.Create(21.00m, 1.00m, 3) },
            { "PurolatorGround", Tuple.Create(12.00m, 0.80m, 3) },
        };

        private static long pin = DateTime.UtcNow.Ticks % 100000000;

        private readonly string apiKey;
        private readonly string password;
        private readonly string accountNumber;

        public PurolatorCStub(string apiKey = "purolator-key", string password = "purolator-password", string accountNumber = "9999999999")
        {
            this.apiKey = apiKey;
            this.password = password;
            this.accountNumber = accountNumber;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            string path = ctx.Request.Url.AbsolutePath.Trim('/');
            path = path.Substring(path.LastIndexOf('/') + 1);

            if (ctx.Request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(apiKey + ":" + password)))
            {
                Error(ctx, 401, "1100001", "The API key or password is not valid.");
                return;
            }
            if (ctx.Request.HttpMethod == "GET" && path == "account")
            {
                ReplyJson(ctx, 200, new { accountNumber });
                return;
            }
            if (ctx.Request.HttpMethod != "POST" || (path != "rates" && path != "shipments"))
            {
                Error(ctx, 404, "404", "No such resource: " + ctx.Request.Url.AbsolutePath);
                return;
            }

            var shipment = (JObject)JObject.Parse(body)["Shipment"];
            var package = (JObject)shipment?["PackageInformation"];
            var pieces = (package?["PiecesInformation"] as JArray)?.Cast<JObject>().ToList() ?? new List<JObject>();
            var errors = new List<object>();
            if (string.IsNullOrWhiteSpace((string)shipment?["SenderInformation"]?["PostalCode"])) errors.Add(ErrorOf("1100210", "Sender postal code is required."));
            if (string.IsNullOrWhiteSpace((string)shipment?["ReceiverInformation"]?["PostalCode"])) errors.Add(ErrorOf("1100211", "Receiver postal code is required."));
            string service = (string)package?["ServiceID"] ?? "";
            if (!Services.ContainsKey(service)) errors.Add(ErrorOf("1100690", "Service '" + service + "' is not available."));
            if (pieces.Count == 0) errors.Add(ErrorOf("1100540", "At least one piece is required."));
            if (pieces.Any(p => (double)p["Weight"] <= 0)) errors.Add(ErrorOf("1100545", "Each piece needs a weight above zero."));
            if (errors.Count > 0)
            {
                ReplyJson(ctx, 400, new { errors });
                return;
            }

            bool kilograms = string.Equals((string)package["WeightUnit"], "KG", StringComparison.OrdinalIgnoreCase);
            var rate = Services[service];
            var charges = pieces.Select(p => Math.Round(rate.Item1 + rate.Item2 * (decimal)Math.Ceiling(kilograms ? (double)p["Weight"] : (double)p["Weight"] * 0.4536), 2)).ToList();
            decimal baseCharge = charges.Sum();
            decimal surcharges = Math.Round(baseCharge * 0.15m, 2)
                + ((bool?)shipment["ReceiverInformation"]["IsResidential"] == true ? 5.00m : 0)
                + ((bool?)package["SaturdayDelivery"] == true ? 20.00m : 0) + ((bool?)package["SaturdayPickup"] == true ? 20.00m : 0);
            decimal taxes = Math.Round((baseCharge + surcharges) * 0.13m, 2);
            decimal total = baseCharge + surcharges + taxes;

            if (path == "rates")
            {
                ReplyJson(ctx, 200, new
                {
                    serviceId = service, baseCharge, surcharges, taxes, totalPrice = total, transitDays = rate.Item3.ToString(),
                    deliveryDate = DateTime.Today.AddDays(rate.Item3).ToString("yyyy-MM-dd")
                });
                return;
            }

            string format = ((string)JObject.Parse(body)["PrinterType"] ?? "PDF").ToUpperInvariant();
            string receiver = (string)shipment["ReceiverInformation"]["PostalCode"];
            var answered = pieces.Select((p, i) =>
            {
                string piecePin = "PUR" + Interlocked.Increment(ref pin).ToString("000000000");
                return new
                {
                    sequenceNumber = (string)p["SequenceNumber"],
                    pin = piecePin,
                    charge = charges[i],
                    label = Convert.ToBase64String(Label(format, "PUROLATOR " + service, "PIN " + piecePin, "TO " + receiver, "PIECE " + (i + 1) + " OF " + pieces.Count))
                };
            }).ToList();
            ReplyJson(ctx, 200, new { shipmentPin = answered[0].pin, baseCharge, surcharges, taxes, totalPrice = total, pieces = answered });
        }

        private static object ErrorOf(string code, string description) => new { code, description, additionalInformation = "" };

        private static void Error(HttpListenerContext ctx, int status, string code, string description) =>
            ReplyJson(ctx, status, new { errors = new[] { ErrorOf(code, description) } });

        /// <summary>Label bytes: ZPL or DPL text, else a one-page PDF with the lines.</summary>
        private static byte[] Label(string format, params string[] lines)
        {
            if (format == "ZPL")
                return Encoding.ASCII.GetBytes("^XA^CF0,30" + string.Concat(lines.Select((l, i) => $"^FO30,{30 + i * 50}^FD{l}^FS")) + "^XZ");
            if (format == "DPL")
                return Encoding.ASCII.GetBytes("\u0002L\r\nD11\r\n" + string.Concat(lines.Select((l, i) => $"1911A10{(400 - i * 40):0000}0030{l}\r\n")) + "E\r\n");

            string text = "BT /F1 14 Tf 30 380 Td " + string.Concat(lines.Select(l => "(" + l.Replace("(", "").Replace(")", "") + ") Tj 0 -24 Td ")) + "ET";
            return EvlaVia.ReportEngine.ReportLayout.OnePagePdf("0 0 288 432", text);
        }
    }
}
