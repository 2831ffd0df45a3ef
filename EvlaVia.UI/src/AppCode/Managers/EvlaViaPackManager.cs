using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Helpers;
using EvlaVia.Library.Services.PackingIntegration;
using ShipApiHelper = EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Managers.ShipApiHelper;
using EvlaVia.Services;
using EvlaVia.UI.Windows.Workstation;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.AppCode.Managers
{
    /// <summary>
    /// Joins the EvlaVia Pack station to the workstation as the other packing programs are joined: the station hands
    /// over a packed shipment (the JSON of a PostShipmentRequest: its orders and cartons) through the packing service's
    /// named pipe. In UI shipping the workstation ships it at once; in disconnected UI shipping it is kept until the
    /// operator ships its order number.
    /// </summary>
    class EvlaViaPackManager
    {
        private readonly EvlaViaPackNamePipeService packService = new EvlaViaPackNamePipeService();
        private readonly Dictionary<string, PostShipmentRequest> packedShipments = new Dictionary<string, PostShipmentRequest>(StringComparer.OrdinalIgnoreCase);
        private readonly BaseWorkstationWindow workstationWindow;
        private readonly Dispatcher dispatcher;
        private ShipRequest shipRequest;
        private PropertyChangedEventHandler shipmentDetailChangedHandler;

        internal EvlaViaPackManager(ShipRequest shipRequest, BaseWorkstationWindow window, Dispatcher dispatcher)
        {
            this.shipRequest = shipRequest;
            this.workstationWindow = window;
            this.dispatcher = dispatcher;
        }

        internal void Initialize(bool isEnabled)
        {
            if (shipmentDetailChangedHandler != null)
            {
                ShipmentDetailNotify.Instance.PropertyChanged -= shipmentDetailChangedHandler;
                shipmentDetailChangedHandler = null;
            }

            if (!isEnabled)
            {
                packService.StopService();
                return;
            }

            packService.StartService();
            shipmentDetailChangedHandler = (sender, e) => ReceiveShipment(ShipmentDetailNotify.Instance.ShipmentDetails);
            ShipmentDetailNotify.Instance.PropertyChanged += shipmentDetailChangedHandler;
        }

        /// <summary>Ships the packed shipment the station handed over for this order number.</summary>
        internal void BeginDisconnectedUIShipment(string orderNumber)
        {
            PostShipmentRequest request;
            if (string.IsNullOrWhiteSpace(orderNumber) || !packedShipments.TryGetValue(orderNumber.Trim(), out request))
            {
                EvlaViaMessageBox.Show("No packed shipment of order " + orderNumber + " has come from EvlaVia Pack.");
                return;
            }

            packedShipments.Remove(orderNumber.Trim());
            BeginTransaction(request);
        }

        private void ReceiveShipment(string shipmentDetails)
        {
            var request = JsonConvert.DeserializeObject<PostShipmentRequest>(shipmentDetails);
            if (Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString())
            {
                packedShipments[request.PackingInfo.OrderNumber] = request;
                return;
            }

            dispatcher.Invoke(() => BeginTransaction(request));
        }

        private void BeginTransaction(PostShipmentRequest request)
        {
            if (workstationWindow.IsTransactionInProgress)
            {
                LogHelper.LogMessage("EvlaVia Pack: order " + request.PackingInfo.OrderNumber + " is not shipped, a shipment is in progress.", "", "BeginTransaction");
                return;
            }

            shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();

            var orderNumbers = new List<string> { request.PackingInfo.OrderNumber };
            orderNumbers.AddRange((request.PackingInfo.OrderNumbers ?? new List<string>()).Where(p => !orderNumbers.Contains(p)));

            OrderManager orderManager = new OrderManager();
            foreach (string orderNumber in orderNumbers)
            {
                Order order = orderManager.GetOrderByOrderId(orderNumber);
                if (!orderManager.IsOrderLoaded)
                {
                    LogHelper.LogMessage("EvlaVia Pack: order " + orderNumber + " is not found.", "", "BeginTransaction");
                    return;
                }

                order.IsParent = shipRequest.Orders.Count == 0;
                shipRequest.Orders.Add(order);
            }

            ShipApiHelper.CreateParcels(request.PackingInfo, shipRequest);

            shipRequest.IsPackingProgramShipment = true;

            workstationWindow.txtOrderNumber.Text = shipRequest.ParentOrder.OrderId;
            workstationWindow.txtBoxes.Text = shipRequest.Parcels.Count.ToString();
            workstationWindow.EnabledDisabledControls(false);
            workstationWindow.GainFocus();
            workstationWindow.Ship(shipRequest);
        }
    }

    /// <summary>The packing service's named pipe (app.config NamePipeAddress) as EvlaVia Pack uses it.</summary>
    public class EvlaViaPackNamePipeService : BaseNamePipeService, IEvlaViaPackingService
    {
        /// <summary>Takes a packed shipment with its order and cartons; a cancelled one is not shipped.</summary>
        public override EvlaViaPackingServiceResponse GetResponse(string shipmentDetails)
        {
            PostShipmentRequest request;
            try
            {
                request = JsonConvert.DeserializeObject<PostShipmentRequest>(shipmentDetails);
            }
            catch (JsonException ex)
            {
                return ReturnErrorResponse(ex.Message);
            }

            if (request?.PackingInfo == null || string.IsNullOrWhiteSpace(request.PackingInfo.OrderNumber)
                || request.PackingInfo.CartonList == null || request.PackingInfo.CartonList.Count == 0)
            {
                return ReturnErrorResponse("Invalid shipment request");
            }

            if (request.IsCancel)
            {
                return ReturnErrorResponse("A cancelled shipment is not shipped.");
            }

            return new EvlaViaPackingServiceResponse { Result = request.PackingInfo.OrderNumber };
        }
    }
}
