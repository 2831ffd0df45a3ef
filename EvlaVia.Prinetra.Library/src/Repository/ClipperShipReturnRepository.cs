/*
 * Writes one clippership_return_10004 row for each shipped parcel of an order, taking carrier
 * text, weight, ship date, tracking number and freight charge from the ship request and ship
 * result. InsertDetailLines stores the request and result in fields before its loop because
 * GetCarrierName reads them from there. Each parcel is saved with its own context and SaveChanges,
 * so rows saved before a failure remain.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Library;
using EvlaVia.Prinetra.Library.Entities;
using System;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;
using EvlaVia.Configuration;

namespace EvlaVia.Prinetra.Library.Repository
{
    internal class ClipperShipReturnRepository
    {
        /// <summary>
        /// Set by InsertDetailLines; GetCarrierName reads the requested carrier name from it.
        /// </summary>
        private ShipRequest shipRequest;

        private ShipResult shipResult;

        internal void InsertDetailLines(Order order, ShipRequest shipRequest, ShipResult shipResult)
        {
            this.shipRequest = shipRequest;

            this.shipResult = shipResult;

            var pickTicketNo = Convert.ToDecimal(order.OrderId);

            // A 1-based parcel position. It is stored as order_count and compared with the parcel
            // count to find the last parcel.
            int i = 1;

            foreach (Parcel parcel in shipResult.Parcels)
            {
                using (var entities = new PrinetraEntities(Config.ERP.Prinetra.GetConnectionString()))
                {
                    var entity = new clippership_return_10004()
                    {
                        clippership_return_uid = -1,
                        pick_ticket_no = Convert.ToDecimal(order.OrderId),
                        carrier_name = GetCarrierName(),
                        date_created = DateTime.Now,
                        date_last_modified = DateTime.Now,
                        delete_flag = "N",
                        handling_charge_flag = "N",
                        invoice_no = "",
                        last_maintained_by = Constants.EvlaViaUser,
                        line_number = 0,
                        order_count = i,
                        package_surcharge = 0
                    };

                    string packageWeight = parcel.ParActualWeight.HasValue ? parcel.ParActualWeight.ToString() : "";

                    string shipWeight = shipResult.ShipmentInformation.ShipActualWeight.HasValue ? shipResult.ShipmentInformation.ShipActualWeight.ToString() : "";

                    // For a freight shipment, every row gets the whole shipment weight; otherwise
                    // each row gets its own parcel weight. A missing weight becomes an empty
                    // string.
                    entity.package_weight = shipRequest.ShipmentInformation.IsFreight ? shipWeight : packageWeight;
                    entity.processed_flag = "N";

                    // A blank ship date falls back to the current time. A non-blank date that does
                    // not parse leaves shipped_date unset.
                    if (string.IsNullOrWhiteSpace(shipResult.ShipmentInformation.ShipDate))
                    {
                        entity.shipped_date = DateTime.Now;
                    }
                    else if (DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out DateTime shippedDate))
                    {
                        entity.shipped_date = shippedDate;
                    }

                    // Only the last parcel carries the order's freight charge. With 3 parcels,
                    // total_charge is 0, 0, then the charge. If the charge text does not parse,
                    // TryParse leaves 0.
                    if (i == shipResult.Parcels.Count)
                    {
                        decimal freightChargeAmount;

                        decimal.TryParse(order.ErpFreightCharge.ToString(), out freightChargeAmount);

                        entity.total_charge = freightChargeAmount;
                    }
                    else
                    {
                        entity.total_charge = 0;
                    }

                    // Parcels without their own tracking number use the master tracking number
                    // from the request.
                    if (!string.IsNullOrWhiteSpace(parcel.TrackingNumber))
                    {
                        entity.tracking_no = parcel.TrackingNumber;
                    }
                    else
                    {
                        entity.tracking_no = shipRequest.ShipmentInformation.MasterTrackingNumber;
                    }

                    entities.clippership_return_10004.Add(entity);

                    i++;

                    entities.SaveChanges();
                }
            }

            // This is logged even when there are no parcels and no row was written.
            LogHelper.LogMessage("Parcels information has been inserted into clippership_return_10004 table of EVMETEC.");
        }

        private string GetCarrierName()
        {
            var carrier = this.shipResult.ShipmentInformation.Carrier;

            var serviceName = SLLib.Trim(shipResult.ShipmentInformation.ServiceName);
            // Enum.Parse throws if the requested carrier text is not a Carriers name.
            var carrierType = (Carriers)Enum.Parse(typeof(Carriers), this.shipRequest.Carrier);

            //  for usps letter
            if (carrierType == Carriers.USPSBusinessInternetOffice || carrierType == Carriers.USPSEndiciaDazzle)
            {
                carrier = "USPS";

                // The 21-character limit is checked on the name with each apostrophe doubled, but
                // the cut is made on the undoubled name. A 25-character name keeps its first 21
                // characters and is then trimmed.
                var serviceNameLength = serviceName.Replace("'", "''").Length;

                if (serviceNameLength > 21)
                {
                    serviceName = serviceName.Substring(0, Math.Min(21, serviceName.Length)).Trim();
                }
            }

            return carrier + " " + serviceName;
        }
    }
}
