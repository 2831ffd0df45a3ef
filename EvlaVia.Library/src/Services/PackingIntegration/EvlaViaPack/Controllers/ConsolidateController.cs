/*
 * Handles two pack-station consolidation commands. Each takes a JSON request and returns a JSON
 * response string. CheckConsolidate loads the root order and then the consolidate order against
 * it, and reports whether that second load succeeded. ConsolidateOrders loads the root and each
 * listed order and returns their SL views keyed by order number. Both methods store first the
 * request and then the response on the shared Config.Pack object, each followed by an
 * ActionFormulaHelper run, then log the exchange through PackResponseHelper. One OrderManager is
 * reused for every load, and its IsOrderLoaded is read right after each GetOrderByOrderId call to
 * judge that load.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Configuration.Models.Pack.Responses;
using EvlaVia.Helpers;
using EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Managers;

using Newtonsoft.Json;

using System;
using Formatting = Newtonsoft.Json.Formatting;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Controllers
{
    public static class ConsolidateController
    {
        public static string CheckConsolidate(string requestJson, PackUserSession session, string command, DateTime requestAt)
        {
            var payload = new ConsolidateResponse
            {
                Response = "CheckConsolidate",
                ErrorMessage = null
            };

            ConsolidateRequest consRequest = JsonConvert.DeserializeObject<ConsolidateRequest>(requestJson);
            ShipRequest sr = new ShipRequest();
            // The deserialized request is placed on Config.Pack before the path formula runs; the
            // formula itself is handed only the empty ShipRequest.
            Config.Pack.ConsolidateRequest = consRequest;
            ActionFormulaHelper.Execute(ActionFormulaType.PackCheckConsolidateOrderNumberPath, sr);

            // Copied from the request after the path formula has run, so the reply echoes the
            // number the caller asked to check.
            payload.ConsolidateOrderNumber = consRequest.ConsolidateOrderNumber;
            
            OrderManager orderManager = new OrderManager();
            var rootOrder = orderManager.GetOrderByOrderId(consRequest.RootOrderNumber);
            // Root-order failure returns at once. The response formula, the Config.Pack response
            // and the event log are skipped, and this serialization keeps null fields because it
            // has no settings.
            if (!orderManager.IsOrderLoaded)
            {
                payload.IsSuccess = false;
                payload.ErrorMessage = rootOrder.LoadError;
                return JsonConvert.SerializeObject(payload);
            }

            // The consolidate order is loaded with the root order passed as the second argument,
            // so it is looked up in the root's context.
            var consOrder = orderManager.GetOrderByOrderId(consRequest.ConsolidateOrderNumber, rootOrder);
            if (!orderManager.IsOrderLoaded)
            {
                payload.IsSuccess = false;
                payload.ErrorMessage = consOrder.LoadError;
            }
            else
            {
                payload.IsSuccess = true;
            }

            // The finished payload goes on Config.Pack before the response formula runs, mirroring
            // the request step above.
            Config.Pack.ConsolidateResponse = payload;
            ActionFormulaHelper.Execute(ActionFormulaType.PackCheckConsolidateOrderNumberResponsePath, sr);

            // Null properties are omitted, so a successful reply carries no ErrorMessage field at
            // all.
            var serialized = JsonConvert.SerializeObject(payload, Formatting.None, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
            // The response time is taken after serialization, so the logged interval covers
            // formula runs and order loading.
            var respondedAt = DateTime.UtcNow;
            PackResponseHelper.LogPackEvent(session, command, requestJson, serialized, requestAt, respondedAt, PackEventType.OrderLoaded, null);
            return serialized;
        }

        public static string ConsolidateOrders(string requestJson, PackUserSession session, string command, DateTime requestAt)
        {
            var payload = new ConsolidateOrdersResponse
            {
                Response = "ConsolidateOrders",
                ErrorMessage = null
            };

            ConsolidateRequest consRequest = JsonConvert.DeserializeObject<ConsolidateRequest>(requestJson);
            ShipRequest sr = new ShipRequest();
            Config.Pack.ConsolidateRequest = consRequest;
            ActionFormulaHelper.Execute(ActionFormulaType.PackConsolidateOrdersPath, sr);
            
            OrderManager orderManager = new OrderManager();
            var rootOrder = orderManager.GetOrderByOrderId(consRequest.RootOrderNumber);
            if (!orderManager.IsOrderLoaded)
            {
                payload.IsSuccess = false;
                payload.ErrorMessage = rootOrder.LoadError;
                return JsonConvert.SerializeObject(payload);
            }

            // The root is flagged as parent before its SL view is built and before the other
            // orders are loaded against it.
            rootOrder.IsParent = true;

            // Orders is keyed by order number with the root entered first. Dictionary.Add throws
            // ArgumentException if a number repeats, including the root number appearing again in
            // OrderNumbers.
            payload.Orders = new System.Collections.Generic.Dictionary<string, Configuration.Models.Pack.Responses.SLOrder>();
            var slRootOrder = orderManager.GetSLOrder(rootOrder);
            payload.Orders.Add(consRequest.RootOrderNumber, slRootOrder);

            // A failed order does not stop the loop. For example, with three numbers of which one
            // fails, Orders holds the root plus two, ErrorMessages holds one entry, and both
            // IsError and IsSuccess are true.
            foreach (var on in consRequest.OrderNumbers)
            {
                var consOrder = orderManager.GetOrderByOrderId(on, rootOrder);
                if (!orderManager.IsOrderLoaded)
                {
                    payload.IsError = true;
                    if (payload.ErrorMessages == null)
                    {
                        payload.ErrorMessages = new System.Collections.Generic.Dictionary<string, string>();
                    }

                    payload.ErrorMessages.Add(on, consOrder.LoadError);
                }
                else
                {
                    // IsSuccess is set only here, so it becomes true as soon as any listed order
                    // loads; an empty OrderNumbers list never sets it.
                    payload.IsSuccess = true;
                    var slOrder = orderManager.GetSLOrder(consOrder);
                    payload.Orders.Add(on, slOrder);
                }
            }

            Config.Pack.ConsolidateOrdersResponse = payload;
            ActionFormulaHelper.Execute(ActionFormulaType.PackConsolidateOrdersResponsePath, sr);

            var serialized = JsonConvert.SerializeObject(payload, Formatting.None, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
            var respondedAt = DateTime.UtcNow;
            // Logged as ConsolidateLoaded, whereas CheckConsolidate logs OrderLoaded.
            PackResponseHelper.LogPackEvent(session, command, requestJson, serialized, requestAt, respondedAt, PackEventType.ConsolidateLoaded, null);
            return serialized;
        }
    }
}
