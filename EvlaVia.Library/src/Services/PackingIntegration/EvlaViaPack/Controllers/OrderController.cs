using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Configuration.Models.Pack.Responses;
using EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Managers;
using System;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Controllers
{
    /// <summary>
    /// Static controller that handles the EvlaViaPack "SelectOrder" request: loads an
    /// order from the ERP through <see cref="OrderManager"/>, runs the
    /// SelectOrder/AfterOrderSelected formula hooks, and returns a serialized
    /// <see cref="SelectOrderResponse"/> to the workstation.
    /// </summary>
    /// <remarks>
    /// The only shared state mutated here is
    /// <see cref="Config.Pack.SelectOrderRequest"/> and
    /// <see cref="Config.Pack.SelectOrderResponse"/>.
    /// </remarks>
    public static class OrderController
    {
        /// <summary>
        /// Processes a "SelectOrder" request end-to-end: parses the request, invokes the
        /// <c>SelectOrder</c> formula, loads the order through
        /// <see cref="OrderManager.GetOrderByOrderId"/>, runs the
        /// <c>AfterOrderSelected</c> formula, optionally fetches consolidated orders when
        /// the request indicates EvlaVia Pack consolidation mode, and serializes the
        /// success or failure response.
        /// </summary>
        /// <param name="requestJson">
        /// JSON payload of type <see cref="SelectOrderRequest"/> received from the
        /// workstation client.
        /// </param>
        /// <param name="session">
        /// Active <see cref="PackUserSession"/> used for event logging.
        /// </param>
        /// <param name="command">
        /// The "SelectOrder" command string promoted from the workstation payload (used
        /// only for event logging).
        /// </param>
        /// <param name="requestAt">
        /// UTC timestamp at which the request was received (used for event logging).
        /// </param>
        /// <returns>
        /// A JSON string containing the serialized <see cref="SelectOrderResponse"/>.
        /// On load failure, the <see cref="SelectOrderResponse"/> contains
        /// <c>IsSuccess = false</c> and <c>ErrorMessage</c> populated from
        /// <see cref="EvlaVia.Configuration.Entities.Order.LoadError"/>.
        /// </returns>
        public static string SelectOrder(string requestJson, PackUserSession session, string command, DateTime requestAt)
        {
            string result = string.Empty;
            SelectOrderResponse selectOrderResponse = new SelectOrderResponse() { Response = "SelectOrder", ErrorMessage = null };
            SelectOrderRequest request = JsonConvert.DeserializeObject<SelectOrderRequest>(requestJson);
            ShipRequest shipRequest = new ShipRequest();

            // Cache the request so downstream formulas and handlers can read it
            // without re-deserializing the raw JSON payload.
            Config.Pack.SelectOrderRequest = request;

            // Fire the SelectOrder formula hook before the order is loaded.
            ActionFormulaHelper.Execute(ActionFormulaType.SelectOrder, shipRequest, null);

            OrderManager orderManager = new OrderManager();

            // Load the order from the ERP.
            Order order = orderManager.GetOrderByOrderId(request.OrderNumber, null);

            if (!orderManager.IsOrderLoaded)
            {
                selectOrderResponse.IsSuccess = false;
                selectOrderResponse.ErrorMessage = order.LoadError;
                result = JsonConvert.SerializeObject(selectOrderResponse);
                PackResponseHelper.LogPackEvent(session, command, requestJson, result, requestAt, DateTime.UtcNow, PackEventType.SelectOrder, null);
                return result;
            }

            shipRequest.Orders.Add(order);

            // Fire the AfterOrderSelected formula once the ERP-loaded order is available.
            ActionFormulaHelper.Execute(ActionFormulaType.AfterOrderSelected, shipRequest, null);

            order.IsParent = true;
            selectOrderResponse.IsSuccess = true;
            selectOrderResponse.ErrorMessage = null;
            selectOrderResponse.IsCartonPack = true;
            selectOrderResponse.Order = orderManager.GetSLOrder(order);

            if (request.IsConsolidation)
            {
                selectOrderResponse.PreapprovedOrders = orderManager.GetConsolidatedOrders(order);
            }

            // Cache the populated response before the postSelectOrder hook so the
            // formula can read the full payload without rebuilding it.
            Config.Pack.SelectOrderResponse = selectOrderResponse;

            // Fire the postSelectOrder (AfterSelectOrder) formula hook before the
            // response is serialized and returned to the workstation client.
            ActionFormulaHelper.Execute(ActionFormulaType.AfterOrderSelected, shipRequest, null);

            result = JsonConvert.SerializeObject(selectOrderResponse, Formatting.None, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });

            PackResponseHelper.LogPackEvent(session, command, requestJson, result, requestAt, DateTime.UtcNow, PackEventType.SelectOrder, null);
            return result;
        }
    }
}
