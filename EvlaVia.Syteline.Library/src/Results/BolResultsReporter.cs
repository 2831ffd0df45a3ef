/*
 * Writes a bill of lading header and its line items to Syteline once a shipment is done. Report
 * stores the request and result in fields, then InsertBol builds the header and InsertBolItems
 * adds the lines. The header takes one parcel's figures, the shipment totals and the order's
 * customer address. Both inserts use the same bol number and order id. Report must run first,
 * because InsertBol reads the stored fields.
 */
using EvlaVia.Helpers;
using EvlaVia.Configuration.Entities;
using EvlaVia.Syteline.Library.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Syteline.Library.Repository;
using EvlaVia.Syteline.Library.Repository.CO;

namespace EvlaVia.Syteline.Library.Results
{
    public class BolResultsReporter
    {
        /// <summary>
        /// Set on each Report call and read by InsertBol; a reused reporter overwrites them per
        /// shipment.
        /// </summary>
        private ShipResult shipResult;
        private ShipRequest shipRequest;

        /// <summary>
        /// Created once per reporter and shared by every Report call on it.
        /// </summary>
        private CustomerDetailRepositoryDapper detailRepositoryDapper = new CustomerDetailRepositoryDapper();
        private BolRepositoryDapper bolRepositoryDapper = new BolRepositoryDapper();
        private CustomerOrderRepositoryDapper orderRepositoryDapper = new CustomerOrderRepositoryDapper();

        /// <summary>
        /// The header is inserted before its items; indexParcel picks the entry in
        /// shipResult.Parcels whose weight and tracking number go on the header.
        /// </summary>
        internal void Report(Order order, 
            ShipRequest shipRequest,
            ShipResult shipResult,
            string bolNumber, int indexParcel)
        {
            this.shipResult = shipResult;
            this.shipRequest= shipRequest;

            InsertBol(order, bolNumber, indexParcel);
            InsertBolItems(order, bolNumber);
        }

        private void InsertBol(Order order,  string bolNumber, int indexParcel)
        {
            LogHelper.LogMessage("-- Reporting Bol to Syteline --", string.Empty,"InsertBol");

            FreightChargeReporter freightChargeReporter = new FreightChargeReporter();

            var custAddr = orderRepositoryDapper.GetCustAddrByOrderId(order.OrderId);

            SytelineBol bol = new SytelineBol();

            // Each stays zero when its nullable source has no value.
            decimal parcelWeight = 0;
            decimal totalWeight = 0;
            decimal totalFreightCharge = 0;

            bol.bol_num = bolNumber;
            bol.ref_num = order.OrderId;

            if (shipResult.Parcels[indexParcel].ParActualWeight.HasValue)
                parcelWeight = (decimal)shipResult.Parcels[indexParcel].ParActualWeight.Value;

            if (shipResult.ShipmentInformation.ShipActualWeight.HasValue)
                totalWeight = (decimal)shipResult.ShipmentInformation.ShipActualWeight.Value;

            bol.weight = parcelWeight;
            // The parcel count is narrowed to short to fit qty_packages.
            if (shipResult.ShipmentInformation.NumberOfParcels.HasValue)
                bol.qty_packages = (short)shipResult.ShipmentInformation.NumberOfParcels.Value;

            bol.carrier = shipResult.ShipmentInformation.ServiceName;

            bol.carrier_num = shipRequest.ShipmentInformation.ServiceCode;

            totalFreightCharge = (decimal)freightChargeReporter.GetFreightCharges(order, shipRequest);

            // Freight is split by the parcel's share of the weight: a 30 charge with a parcel of 4
            // and a total of 12 gives 10. A zero total weight leaves freight_charges unset rather
            // than dividing by zero.
            if (totalWeight != 0)
                bol.freight_charges = (totalFreightCharge * parcelWeight) / totalWeight; // parcel freight charges

            if (shipResult.ShipmentInformation.CODAmount.HasValue)
                bol.cod_amount = (decimal)shipResult.ShipmentInformation.CODAmount.Value;

            if (shipResult.ShipmentInformation.ShipTotalGoodsCharge.HasValue)
                bol.total_charges = (decimal)shipResult.ShipmentInformation.ShipTotalGoodsCharge.Value;

            bol.asn_usage = 1;
            bol.waybill = shipResult.Parcels[indexParcel].TrackingNumber;

            // With no customer address row, the cust_ fields stay unset.
            if (custAddr != null)
            { 
                string addr1 = "";
                // The first address line is read by its key through the dynamic row's dictionary
                // view; a missing key or null value leaves addr1 empty.
                var addr2 = (custAddr as IDictionary<string, object>).FirstOrDefault(p=>p.Key== "addr##1").Value;
                if (addr2 != null)
                    addr1 = addr2.ToString();

                bol.cust_name = custAddr.name;
                bol.cust_addr__1= addr1;
                bol.cust_city = custAddr.city;
                bol.cust_state = custAddr.state;
                bol.cust_zip = custAddr.zip;                
            }

            bol.ship_name = shipResult.ShipTo.Attention;
            bol.ship_addr__1 = shipResult.ShipTo.Address1;
            bol.ship_city = shipResult.ShipTo.City;
            bol.ship_state = shipResult.ShipTo.StateProvinceCounty;
            bol.ship_zip = shipResult.ShipTo.PostalCode;

            bol.shipper_num = shipResult.ShipTo.CustomerNumber;
            // The pickup date is the local time at which the report runs, not a time taken from
            // the ship result.
            bol.pickup_date = DateTime.Now;

            bolRepositoryDapper.InsertBol(bol);
        }

        private void InsertBolItems(Order order, string bolNames)
        {
            LogHelper.LogMessage("-- Reporting Bol Items to Syteline --", string.Empty,"InsertBolItems");

            // The order lines are loaded once and matched in memory for each shipment line below.
            var coItems = detailRepositoryDapper.LoadCoItemsByOrderId(order.OrderId);
            var coDetail = detailRepositoryDapper.GetDetailByOrderId(order.OrderId);

            foreach (var coShip in coDetail)
            {
                SytelineBolItem bolItem = new SytelineBolItem();

                // Matching uses both line and release. When nothing matches, the row is still
                // inserted without item, unit or description.
                var coItem = coItems.FirstOrDefault(p=> p.co_line == coShip.co_line && p.co_release == coShip.co_release);
                bolItem.bol_num = bolNames;
                bolItem.ref_num = order.OrderId;
                if (coItem != null)
                {
                    bolItem.item = coItem.item;
                    bolItem.u_m = coItem.u_m;
                    bolItem.description = coItem.description;
                }
                bolItem.ref_line = coShip.co_line;
                bolItem.qty = coShip.qty_shipped;

                bolRepositoryDapper.InsertBolItem(bolItem);
            }
        }
    }
}
