/*
 * Writes one shipment into Syteline's EDI bill-of-lading tables. Report stores the ship request
 * and result in fields, then writes a header row for one parcel and an item row for each shipment
 * detail of the order. The header combines customer data read through the order repository with
 * carrier, weight, tracking and ship-to data from the ship result. Each item row pairs a shipment
 * detail with its order item. Both insert methods read the shared shipResult and shipRequest
 * fields, so Report has to set them before calling either one.
 */
namespace EvlaVia.Syteline.Library.Results
{
    using EvlaVia.Configuration.Entities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EvlaVia.Helpers;
    using EvlaVia.Syteline.Library.Models;
    using EvlaVia.Syteline.Library.Repository;
    using EvlaVia.Syteline.Library.Repository.CO;

    /// <summary>
    /// Each call to Report overwrites the fields, so an instance shared by overlapping calls would
    /// mix data from different shipments.
    /// </summary>
    public class EdiResultsReporter
    {
        private ShipResult shipResult;
        private ShipRequest shipRequest;
        private CustomerOrderRepositoryDapper orderRepositoryDapper = new CustomerOrderRepositoryDapper();
        private CustomerDetailRepositoryDapper detailRepositoryDapper = new CustomerDetailRepositoryDapper();
        private EdiRepositoryDapper ediRepositoryDapper = new EdiRepositoryDapper();

        /// <summary>
        /// indexParcel selects the entry in shipResult.Parcels that supplies the header's weight
        /// and tracking number, and an index out of range throws. The header is inserted before the
        /// items, and both use the same bolNumber.
        /// </summary>
        internal void Report(Order order, ShipRequest shipRequest, ShipResult shipResult, String bolNumber, int indexParcel)
        {
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;
            InsertEdiBol(order, bolNumber, indexParcel);
            InsertEdiBolItems(order, bolNumber);
        }

        private void InsertEdiBol(Order order, String bolNumber, int indexParcel)
        {
            LogHelper.LogMessage("-- Reporting Edi Bol to Syteline --", "", "InsertEdiBol");
            dynamic co = orderRepositoryDapper.GetCOByOrderId(order.OrderId);
            dynamic cust = orderRepositoryDapper.GetCustAddrByOrderId(order.OrderId);

            SytelineEdiBol sytelineEdiBol = new SytelineEdiBol();

            // If the parcel has no recorded weight, the header weight stays 0 rather than null.
            decimal actualWeight = 0;

            sytelineEdiBol.co_num = order.OrderId;
            sytelineEdiBol.bol_num = bolNumber;
            sytelineEdiBol.NoteExistsFlag = 0;
            if (shipResult.Parcels[indexParcel].ParActualWeight != null)
            {
                actualWeight = (decimal)shipResult.Parcels[indexParcel].ParActualWeight;
            }
            sytelineEdiBol.weight = actualWeight;
            // qty_packages is the parcel count for the whole shipment, not just the reported
            // parcel, and it is 0 when that count is missing.
            sytelineEdiBol.qty_packages = 0;
            if (shipResult.ShipmentInformation.NumberOfParcels != null)
            {
                sytelineEdiBol.qty_packages = (short)shipResult.ShipmentInformation.NumberOfParcels;
            }
            sytelineEdiBol.carrier = shipResult.ShipmentInformation.ServiceName;
            sytelineEdiBol.carrier_num = shipRequest.ShipmentInformation.ServiceCode;
            sytelineEdiBol.asn_num = 0;
            // With no COD amount, cod_amount keeps its default value.
            if (shipResult.ShipmentInformation.CODAmount != null)
            {
                sytelineEdiBol.cod_amount = (decimal)shipResult.ShipmentInformation.CODAmount;
            }
            sytelineEdiBol.waybill = shipResult.Parcels[indexParcel].TrackingNumber;

            // With no address row, every cust_ field is left unset.
            if (cust != null)
            {
                String addr = "";
                // The Dapper row is read as a dictionary because addr##1 is not a valid dynamic
                // member name. A missing or null value gives an empty string.
                object addrValue = (cust as IDictionary<string, object>).FirstOrDefault(p => p.Key == "addr##1").Value;
                if (addrValue != null)
                {
                    addr = addrValue.ToString();
                }
                sytelineEdiBol.cust_name = cust.name;
                sytelineEdiBol.cust_addr__1 = addr;
                sytelineEdiBol.cust_city = cust.city;
                sytelineEdiBol.cust_state = cust.state;
                sytelineEdiBol.cust_zip = cust.zip;
                // A null or empty country falls back to "US".
                if (!String.IsNullOrEmpty(cust.country))
                {
                    sytelineEdiBol.cust_country = cust.country;
                }
                else
                {
                    sytelineEdiBol.cust_country = "US";
                }
            }
            // Ship-to values come from the carrier's result, not from Syteline, and shipper_num
            // takes ShipTo.CustomerNumber.
            sytelineEdiBol.ship_name = shipResult.ShipTo.Attention;
            sytelineEdiBol.ship_addr__1 = shipResult.ShipTo.Address1;
            sytelineEdiBol.ship_city = shipResult.ShipTo.City;
            sytelineEdiBol.ship_state = shipResult.ShipTo.StateProvinceCounty;
            sytelineEdiBol.ship_zip = shipResult.ShipTo.PostalCode;
            sytelineEdiBol.shipper_num = shipResult.ShipTo.CustomerNumber;
            sytelineEdiBol.gen_date = DateTime.Now;
            // With no order row, cust_num and cust_seq are left unset.
            if (co != null)
            {
                sytelineEdiBol.cust_num = co.cust_num;
                sytelineEdiBol.cust_seq = co.cust_seq;
            }
            ediRepositoryDapper.InsertEdiBol(sytelineEdiBol);
        }

        private void InsertEdiBolItems(Order order, String bolNumber)
        {
            LogHelper.LogMessage("-- Reporting Edi Bol Items to Syteline --", "", "InsertEdiBolItems");

            // Items are loaded by order id only, so indexParcel does not narrow them.
            var coItems = detailRepositoryDapper.LoadCoItemsByOrderId(order.OrderId);
            var details = detailRepositoryDapper.GetDetailByOrderId(order.OrderId);
            // One item row is written for each detail row, and an empty detail list writes none.
            foreach (var coShip in details)
            {
                var coItem = coItems.FirstOrDefault(p => p.co_line == coShip.co_line && p.co_release == coShip.co_release);
                SytelineEdiBolItem sytelineEdiBolItem = new SytelineEdiBolItem();
                sytelineEdiBolItem.co_num = order.OrderId;
                sytelineEdiBolItem.bol_num = bolNumber;
                sytelineEdiBolItem.asn_num = 0;
                sytelineEdiBolItem.NoteExistsFlag = 0;
                sytelineEdiBolItem.gen_date = DateTime.Now;
                if (coItem != null)
                {
                    sytelineEdiBolItem.item = coItem.item;
                    sytelineEdiBolItem.u_m = coItem.u_m;
                    sytelineEdiBolItem.description = coItem.description;
                }
                sytelineEdiBolItem.qty = coShip.qty_shipped;
                sytelineEdiBolItem.co_line = coShip.co_line;
                sytelineEdiBolItem.InWorkflow = 0;

                ediRepositoryDapper.InsertEdiBolItem(sytelineEdiBolItem);
            }
        }
    }
}
