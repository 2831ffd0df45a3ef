// Stand-in for the SpeeDee portal integration API (REST+JSON, HTTP Basic): account user fields, quotes,
// orders kept in memory with parcel barcodes and PNG labels, order status, route/sort user fields, cancel.
// Errors come as the portal's field-keyed JSON ({"field": ["message"]}).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.Carriers.SpeeDeePortal
{
    public class SpeeDeePortalStub : CarrierStub
    {
        private readonly string userName;
        private readonly string password;
        private readonly ConcurrentDictionary<string, JObject> orders = new ConcurrentDictionary<string, JObject>();

        public SpeeDeePortalStub(string userName = "speedee", string password = "speedee")
        {
            this.userName = userName;
            this.password = password;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            if (!BasicMatches(ctx, userName, password))
            {
                ReplyJson(ctx, 401, new { error = "Unauthorized" });
                return;
            }

            var parts = PathOf(ctx, "integration").Split('/');
            var method = ctx.Request.HttpMethod;
            // api/v1/...
            if (parts.Length < 3 || parts[0] != "api" || parts[1] != "v1")
            {
                ReplyJson(ctx, 404, new { error = "Not found" });
                return;
            }
            var rest = parts.Skip(2).ToArray();

            if (method == "GET" && rest.Length == 2 && rest[0] == "account" && rest[1] == "userfields")
            {
                ReplyJson(ctx, 200, new[] { "DECLAREDVALUE", "ROUTE", "SORTCODE" }.Select(id => new { userFieldId = id, name = id }));
                return;
            }
            if (method == "POST" && rest.Length == 2 && rest[0] == "orders" && rest[1] == "quote")
            {
                var request = JObject.Parse(body);
                var errors = Validate(request);
                if (errors.Count > 0) { ReplyJson(ctx, 400, errors); return; }
                ReplyJson(ctx, 200, new JObject { ["serviceLevelId"] = request["serviceLevelId"], ["charges"] = Charges(request), ["validationErrors"] = new JArray() });
                return;
            }
            if (method == "POST" && rest.Length == 1 && rest[0] == "orders")
            {
                var request = JObject.Parse(body);
                var errors = Validate(request);
                if (errors.Count > 0) { ReplyJson(ctx, 400, errors); return; }
                var orderId = NextNumber("SD", 8);
                var items = new JArray(((JArray)request["items"]).Select((item, i) => new JObject
                {
                    ["itemId"] = orderId + "-" + (i + 1),
                    ["itemNumber"] = i + 1,
                    ["barcode"] = NextNumber("SPD", 10),
                    ["parcelTypeId"] = item["parcelTypeId"],
                    ["weight"] = item["weight"],
                    ["length"] = item["length"],
                    ["width"] = item["width"],
                    ["height"] = item["height"]
                }));
                orders[orderId] = new JObject
                {
                    ["request"] = request,
                    ["items"] = items,
                    ["charges"] = Charges(request),
                    ["status"] = "NEW",
                    ["route"] = "R" + Zone(request["pickupAddress"]?["postalCode"]?.ToString(), request["dropoffAddress"]?["postalCode"]?.ToString()),
                    ["sortCode"] = ((string)request["dropoffAddress"]["postalCode"]).Substring(0, 3)
                };
                ReplyJson(ctx, 200, new { orderId, validationErrors = new string[0] });
                return;
            }
            if (rest[0] == "userfields" && rest.Length == 2 && method == "GET")
            {
                if (!orders.TryGetValue(rest[1], out var o)) { ReplyJson(ctx, 404, new { error = "Order " + rest[1] + " not found" }); return; }
                ReplyJson(ctx, 200, new[] { new { userFieldId = "ROUTE", value = (string)o["route"] }, new { userFieldId = "SORTCODE", value = (string)o["sortCode"] } });
                return;
            }
            if (rest[0] == "orders" && rest.Length >= 2)
            {
                if (!orders.TryGetValue(rest[1], out var order) || (string)order["status"] == "CANCELLED")
                {
                    ReplyJson(ctx, 404, new { error = "Order " + rest[1] + " not found" });
                    return;
                }
                var tail = string.Join("/", rest.Skip(2));
                if (method == "DELETE" && tail == "")
                {
                    order["status"] = "CANCELLED";
                    ReplyJson(ctx, 200, new { orderId = rest[1], status = "CANCELLED" });
                }
                else if (method == "GET" && tail == "")
                {
                    var request = (JObject)order["request"];
                    ReplyJson(ctx, 200, new JObject
                    {
                        ["serviceLevelId"] = request["serviceLevelId"],
                        ["numberOfPieces"] = ((JArray)order["items"]).Count,
                        ["weight"] = ((JArray)order["items"]).Sum(i => (double)i["weight"]),
                        ["weightUnits"] = "LB",
                        ["referenceNumber1"] = request["referenceNumber1"],
                        ["referenceNumber3"] = request["referenceNumber3"],
                        ["charges"] = order["charges"]
                    });
                }
                else if (method == "GET" && tail == "items") ReplyJson(ctx, 200, order["items"]);
                else if (method == "GET" && tail == "status") ReplyJson(ctx, 200, new { status = (string)order["status"] });
                else if (method == "GET" && tail.StartsWith("items/label/"))
                {
                    var address = order["request"]["dropoffAddress"];
                    ReplyJson(ctx, 200, new
                    {
                        labels = order["items"].Select(i => new
                        {
                            itemId = (string)i["itemId"],
                            itemBarcode = (string)i["barcode"],
                            encodedLabel = Convert.ToBase64String(LabelPng("SPEEDEE " + (string)order["route"], (string)address["company"], (string)address["addressLine1"],
                                (string)address["city"] + " " + (string)address["stateProvince"] + " " + (string)address["postalCode"], (string)i["barcode"]))
                        })
                    });
                }
                else ReplyJson(ctx, 404, new { error = "Not found" });
                return;
            }
            ReplyJson(ctx, 404, new { error = "Not found" });
        }

        private static JObject Validate(JObject request)
        {
            var errors = new JObject();
            foreach (var side in new[] { "pickupAddress", "dropoffAddress" })
            {
                var address = request[side] as JObject;
                var missing = new[] { "addressLine1", "city", "stateProvince", "postalCode" }.Where(f => string.IsNullOrWhiteSpace((string)address?[f])).ToList();
                if (missing.Count > 0) errors[side] = new JArray(missing.Select(f => f + ": required field"));
            }
            var items = request["items"] as JArray;
            if (items == null || items.Count == 0) errors["items"] = new JArray("at least one item is required");
            else
            {
                var itemErrors = new JArray();
                for (int i = 0; i < items.Count; i++)
                    foreach (var f in new[] { "weight", "length", "width", "height" })
                        if (ToDouble(items[i][f]) <= 0) itemErrors.Add($"item #{i}, dimmensions - {f}: required");
                if (itemErrors.Count > 0) errors["items"] = itemErrors;
            }
            if (string.IsNullOrWhiteSpace((string)request["serviceLevelId"])) errors["serviceLevelId"] = new JArray("required field");
            return errors;
        }

        private static JArray Charges(JObject request)
        {
            var zone = Zone((string)request["pickupAddress"]["postalCode"], (string)request["dropoffAddress"]["postalCode"]);
            var charges = new JArray();
            var total = request["items"].Sum(i => Price(6.25m, 0.35m, ToDouble(i["weight"]), zone));
            charges.Add(new JObject { ["type"] = "BASE", ["price"] = total, ["quantity"] = ((JArray)request["items"]).Count });
            charges.Add(new JObject { ["type"] = "FUEL", ["price"] = Math.Round(total * 0.12m, 2), ["quantity"] = 1 });
            foreach (var fee in (request["extraFees"] as JArray) ?? new JArray())
                charges.Add(new JObject { ["type"] = "EXTRA_FEE", ["extraFeeTypeId"] = fee["extraFeeId"], ["price"] = 4.50m * (decimal)ToDouble(fee["quantity"]), ["quantity"] = fee["quantity"] });
            return charges;
        }
    }
}
