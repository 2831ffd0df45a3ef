/*
 * Builds the objects passed between the Pack client and shipping. LoadShipRequest assembles a
 * ShipRequest from a PackingInfo: it loads the root order and, for a consolidation, the extra
 * orders, then fills ship-from data from ship-to. CreateParcels turns the packed cartons into
 * parcels on that request. GetPostShipmentResponse turns a ShipResult back into the PostShipment
 * reply. CreateParcels expects a request from LoadShipRequest, because ShipmentInformation is
 * created there only after the root order loads.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Configuration.Models.Pack.Responses;
using EvlaVia.Helpers;

using System;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Managers
{
    public static class ShipApiHelper
    {
        public static ShipRequest LoadShipRequest(PackingInfo packingInfo)
        {
            ShipRequest shipRequest = new ShipRequest();
            try
            {
                // An empty ErrorMessage marks success; each failure path below replaces it with
                // text.
                shipRequest.ErrorMessage = "";

                LogHelper.LogMessage("EvlaVia Pack Manager - LoadShipRequest " + packingInfo.OrderNumber, "", nameof(LoadShipRequest));

                OrderManager orderManager = new OrderManager();
                var order = orderManager.GetOrderByOrderId(packingInfo.OrderNumber);
                // On failure the request returns without ShipTo, ShipmentInformation or any order
                // set here.
                if (!orderManager.IsOrderLoaded)
                {
                    shipRequest.ErrorMessage = "Order not loaded";
                    return shipRequest;
                }

                // The root is flagged as parent before it is added first to Orders and before the
                // consolidated orders are loaded.
                order.IsParent = true;

                shipRequest.ShipTo = new ShipTo();
                shipRequest.ShipmentInformation = new ShipmentInformation();
                shipRequest.Orders.Add(order);

                if (packingInfo.IsConsolidation)
                {
                    // If there are consolidated order, also load
                    foreach (var on in packingInfo.OrderNumbers)
                    {
                        // Each consolidated order is loaded with shipRequest.ParentOrder as the
                        // second argument and appended after the root, in OrderNumbers order.
                        order = orderManager.GetOrderByOrderId(on, shipRequest.ParentOrder);
                        shipRequest.Orders.Add(order);
                    }
                }

                var addressTransformer = new EvlaVia.Library.Transformers.Inbound.AddressTransformer();
                addressTransformer.PopulateShipFromShipTo(shipRequest);
            }
            catch (Exception ex)
            {
                // Exceptions are folded into ErrorMessage as message plus stack trace, so this
                // method returns a request instead of throwing.
                shipRequest.ErrorMessage = ex.Message + ", " + ex.StackTrace;
            }

            return shipRequest;
        }

        public static PostShipmentResponse GetPostShipmentResponse(ShipResult shipResult)
        {
            var payload = new PostShipmentResponse
            {
                Response = "PostShipment",
                IsSuccess = true,
                ErrorMessage = null,
            };

            payload.ShipmentResults = new ShipmentResult();
            payload.ShipmentResults.CartonTrackingNumbers = new System.Collections.Generic.List<string>();
            payload.ShipmentResults.TrackingNumber = shipResult.ShipmentInformation.TrackingNumber;

            // The negotiated charge wins over the published one; with 12.5 negotiated and 15
            // published, TotalCost is 12.5. With neither present, TotalCost is left unset.
            if (shipResult.ShipmentInformation.ShipmentNegotiatedCharge.HasValue)
            {
                payload.ShipmentResults.TotalCost = Convert.ToDecimal(shipResult.ShipmentInformation.ShipmentNegotiatedCharge.Value);
            }
            else if (shipResult.ShipmentInformation.ShipmentPublishedCharge.HasValue)
            {
                payload.ShipmentResults.TotalCost = Convert.ToDecimal(shipResult.ShipmentInformation.ShipmentPublishedCharge.Value);
            }

            // One tracking number per parcel, in parcel order.
            foreach (var parcel in shipResult.Parcels)
            {
                payload.ShipmentResults.CartonTrackingNumbers.Add(parcel.TrackingNumber);
            }

            payload.ShipmentResults.Carrier = new Carrier();
            payload.ShipmentResults.Carrier.CarrierName = shipResult.ShipmentInformation.Carrier;
            payload.ShipmentResults.Carrier.CarrierCode = shipResult.ShipmentInformation.ServiceCode;

            payload.ShipmentResults.CarrierService = new CarrierService();
            payload.ShipmentResults.CarrierService.ServiceCode = shipResult.ShipmentInformation.ServiceCode;
            payload.ShipmentResults.CarrierService.ServiceName = shipResult.ShipmentInformation.ServiceName;

            return payload;
        }

        public static void CreateParcels(PackingInfo packingInfo, ShipRequest shipRequest)
        {
            foreach (var carton in packingInfo.CartonList)
            {
                Parcel parcel = new Parcel();
                parcel.ERPPackageId = carton.PackagingId;
                parcel.ParActualWeight = Convert.ToDouble(carton.Weight);
                parcel.Length = Convert.ToDouble(carton.Length);
                parcel.Width = Convert.ToDouble(carton.Width);
                parcel.Height = Convert.ToDouble(carton.Height);
                shipRequest.Parcels.Add(parcel);
            }

            // Both counts include any parcels the request already held before this call.
            shipRequest.ShipmentInformation.NumberOfParcels = shipRequest.Parcels.Count;
            shipRequest.NumberOfParcels = shipRequest.Parcels.Count;
        }
    }
}
