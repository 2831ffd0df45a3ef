using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using EvlaVia.CarrierApi.Models;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Shippers.USPS;
using EvlaVia.UI.Windows;
using EvlaVia.UI.Windows.RateShop;
using EvlaVia.UI.Windows.Workstation;

namespace EvlaVia.UI.AppCode.Managers
{
    /// <summary>
    /// Ships one request: completes its addresses and currency, settles the carrier (from the ERP's ship via, the rate-shop
    /// or the carrier window), runs the carrier's transformers and hands it to the carrier's shipper; the carrier's result is
    /// saved with the request in EvlaViaDB.
    /// </summary>
    class ShippingManager : BaseShippingManager
    {
        /// <summary>The progress of a FedEx cross-border consolidation; the workstation closes it on a reset.</summary>
        public dynamic fedExCrossBorderSummaryWindow;

        /// <param name="window">The workstation, or another window of a re-ship; null when shipping automatically.</param>
        /// <returns>Whether the carrier shipped it; else shipRequest.ErrorMessage or IsCancelled says why.</returns>
        public bool Ship(ShipRequest shipRequest, AutoResetEvent cancelShipment, object window, Dispatcher dispatcher)
        {
            workstationWindow = window;
            this.dispatcher = dispatcher;
            bool isInteractive = !shipRequest.IsAutomatedShipping && dispatcher != null;

            // A new request (a re-ship of a logged one keeps its own) is set up for this transaction, with the number of
            // boxes asked for as its parcels unless its packing brought them, and saved, so the shipper writes its rows under its Id.
            if (shipRequest.Id == 0)
            {
                shipRequest.InitializeForTransaction();
                for (int i = shipRequest.Parcels.Count; i < (shipRequest.NumberOfParcels ?? 0); i++)
                    shipRequest.Parcels.Add(new Parcel());
                shipRequestRepository.Insert(shipRequest);
            }
            addressTransformer.PopulateShipFromShipTo(shipRequest);
            if (shipRequest.CountryCode == null && isInteractive)
            {
                if (!ShowDialog(() => new ShipToCountryWindow(shipRequest)))
                    return Cancel(shipRequest);
                addressTransformer.PopulateShipToCountry(shipRequest);
            }
            currencyTransformer.Transform(shipRequest);

            carrierServiceTransformer.Transform(shipRequest);
            if (isInteractive && (shipRequest.IsRateShop || shipRequest.IsParcelCreation))
            {
                if (!ShowDialog(() => CreateRateShoppingWindow(shipRequest)))
                    return Cancel(shipRequest);
            }
            else if (string.IsNullOrEmpty(shipRequest.Carrier) || shipRequest.Carrier == Carriers.Unknown.ToString() || shipRequest.IsCarrierOverride)
            {
                if (!isInteractive)
                {
                    shipRequest.ErrorMessage = "The carrier of ship via " + shipRequest.ParentOrder?.ShipViaCode + " is not recognized.";
                    return false;
                }
                if (!ShowDialog(() => new CarrierWindow(shipRequest)))
                    return Cancel(shipRequest);
            }

            if (shipRequest.IsFedExCrossBorderConsolidation)
            {
                crossBorderConsolidationTransformer.Transform(shipRequest);
                if (isInteractive)
                {
                    dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                    {
                        fedExCrossBorderSummaryWindow = new FedExCrossBorderSummaryWindow();
                        fedExCrossBorderSummaryWindow.PopulateShipData(shipRequest, 1, shipRequest.Orders.Count);
                        fedExCrossBorderSummaryWindow.Show();
                    }));
                }
            }

            InitializeObjectsByCarrier(shipRequest);
            asnTransformer.Transform(shipRequest);
            generalTransformer.Transform(shipRequest);
            specialServicesTransformer.Transform(shipRequest);
            if (shipRequest.IsInternational)
            {
                internationalGoodTransformer.Transform(shipRequest);
                internationalDocumentationTransformer.Transform(shipRequest);
                internationalComplianceTransformer.Transform(shipRequest);
            }

            bool isShipped = shipper.Ship(cancelShipment);

            // The USPS desktop program prints the postage itself: the operator confirms there, then the shipment completes.
            if (isShipped && isInteractive && shipper is UspsShipper uspsShipper)
            {
                if (ShowDialog(() =>
                {
                    var uspsPopupWindow = new UspsPopupWindow();
                    uspsPopupWindow.PopulateShipData(shipRequest, shipRequest.Parcels?.Count ?? 0);
                    return uspsPopupWindow;
                }))
                {
                    isShipped = uspsShipper.ShipComplete(cancelShipment);
                }
            }
            if (isShipped && shipper.ShipResult != null)
            {
                shipRequestRepository.InsertIntoConfigurationDB(shipRequest, shipper.ShipResult);
            }
            return isShipped;
        }

        private static bool Cancel(ShipRequest shipRequest)
        {
            shipRequest.IsCancelled = true;
            return false;
        }

        private bool ShowDialog(Func<object> createWindow)
        {
            bool? result = false;
            dispatcher.Invoke(() =>
            {
                dynamic dialog = createWindow();
                if (workstationWindow != null) dialog.Owner = workstationWindow;
                result = dialog.ShowDialog();
            });
            return result == true;
        }

        /// <summary>The rate-shopping window of the scale mapped to this PC (EvlaVia resource "Scale").</summary>
        private static Window CreateRateShoppingWindow(ShipRequest shipRequest)
        {
            string orderNumber = shipRequest.ParentOrder?.OrderId;
            var excludeServices = new List<ServiceModel>();
            string scale = new EvlaViaResourceRepository().GetResourceMappingByConfigFieldName("Scale")?.ResourceValue;
            switch (scale)
            {
                case "Fairbanks Scale 21854":
                    return new FairbankScaleRateShopping(shipRequest, orderNumber, excludeServices);
                case "Mettler Toledo PS60":
                    return new HIDScaleRateShopping(HIDScale.Optima, shipRequest, orderNumber, excludeServices);
                case "Serial Port Scale":
                    return new SerialPortScaleRateShopping(shipRequest, orderNumber, excludeServices);
                case "Express Cube":
                    return new ExpressCubeRateShoppingWorkStationWindow(shipRequest, orderNumber, excludeServices);
                default:
                    return new RateShoppingWorkStationWindow(shipRequest, orderNumber, excludeServices);
            }
        }
    }
}
