/*
 * Builds an end-of-day email message from SLC shipment information. CreateNew maps the shipment
 * onto an EODEmailMessage with AutoMapper and stamps the trigger event and licensed customer id.
 * It then copies header data from the order that matches the shipment's ParentOrderId and appends
 * line items for either every order or one selected order. CreateLineItemsByOrder produces those
 * line items for each order, taking them from the email details when there are any and from the
 * shipment details otherwise.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.EOD;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;

namespace EvlaVia.Configuration.Helpers.SLC
{
    public class SLCEmailMessageComposer
    {
        /// <summary>
        /// One mapper per composer instance, created from the shared EvlaViaAutoMapper
        /// configuration; both the message and the line items are mapped with it.
        /// </summary>
        private readonly IMapper mapper = EvlaViaAutoMapper.Configuration.CreateMapper();

        /// <summary>
        /// Generates new EOD email message based on SLC Shipment info
        /// </summary>
        public EODEmailMessage CreateNew(SLCShipmentInformation slcShipmentInformation, TriggerEvent triggerEvent, String orderId = null)
        {
            // The mapped message is the base; every assignment below overwrites what the mapping
            // produced.
            EODEmailMessage eodEmailMessage = this.mapper.Map<EODEmailMessage>(slcShipmentInformation);

            eodEmailMessage.TriggerEvent = triggerEvent.ToString();
            // The customer id comes from the license settings, not from the shipment data.
            eodEmailMessage.CustomerId = Config.License.CustomerId;

            // For the BestWay carrier the pallet quantity is forced to zero, whatever the mapping
            // produced.
            if (slcShipmentInformation.CarrierName == Carriers.BestWay.ToString())
            {
                eodEmailMessage.PalletQty = Decimal.Zero;
            }

            // SLCShipmentByOrders must not be null, because LINQ throws on a null source; the
            // first order whose ParentOrderId equals the shipment's ParentOrderId supplies the
            // header, and when none matches the mapped header values are left unchanged.
            SLCShipmentByOrder order = slcShipmentInformation.SLCShipmentByOrders.FirstOrDefault(p => p.ParentOrderId == slcShipmentInformation.ParentOrderId);
            if (order != null)
            {
                // The same order data is written to both the plain fields and the Ord_-prefixed
                // fields, so templates using either set show the same values.
                eodEmailMessage.ParentOrderId = order.OrderId;
                eodEmailMessage.ParentSalesOrder = order.SalesOrder;
                eodEmailMessage.PONumber = order.PoNumber1;
                eodEmailMessage.CompanyName = order.CustomerName;
                eodEmailMessage.Address1 = order.ShipAddress1;
                eodEmailMessage.Address2 = order.ShipAddress2;
                // City and State come from the fourth and fifth ship address lines, not from the
                // second and third.
                eodEmailMessage.City = order.ShipAddress4;
                eodEmailMessage.State = order.ShipAddress5;
                eodEmailMessage.PostalCode = order.ShipPostalCode;

                eodEmailMessage.Ord_OrderId = order.OrderId;
                eodEmailMessage.Ord_SalesOrder = order.SalesOrder;
                eodEmailMessage.Ord_PONumber = order.PoNumber1;
                eodEmailMessage.Ord_CompanyName = order.CustomerName;
                eodEmailMessage.Ord_Address1 = order.ShipAddress1;
                eodEmailMessage.Ord_Address2 = order.ShipAddress2;
                eodEmailMessage.Ord_City = order.ShipAddress4;
                eodEmailMessage.Ord_State = order.ShipAddress5;
                eodEmailMessage.Ord_PostalCode = order.ShipPostalCode;
                eodEmailMessage.Ord_Custom1 = order.Custom1;
                eodEmailMessage.Ord_Custom2 = order.Custom2;
                eodEmailMessage.Ord_Custom3 = order.Custom3;
                eodEmailMessage.Ord_Custom4 = order.Custom4;
                eodEmailMessage.Ord_Custom5 = order.Custom5;
                eodEmailMessage.Ord_Custom6 = order.Custom6;
                eodEmailMessage.Ord_Custom7 = order.Custom7;
                eodEmailMessage.Ord_Custom8 = order.Custom8;
                eodEmailMessage.Ord_Custom9 = order.Custom9;
                eodEmailMessage.Ord_Custom10 = order.Custom10;
                eodEmailMessage.OrderMemo1 = order.OrderMemo1;
                eodEmailMessage.OrderMemo2 = order.OrderMemo2;
                eodEmailMessage.OrderMemo3 = order.OrderMemo3;
                eodEmailMessage.Ord_AltShipViaCode = order.AltShipViaCode;
                eodEmailMessage.OrderShipClass = order.OrderShipClass;
                eodEmailMessage.OrderPackagingType = order.OrderPackagingType;
                eodEmailMessage.Ord_FreightPayAcct = order.FreightPayAcct;
                eodEmailMessage.Ord_AltFreightPayAcct = order.AltFreightPayAcct;
                eodEmailMessage.Ord_FreightChargeTerms = order.FreightChargeTerms;
                eodEmailMessage.Ord_FreightChargeType = order.FreightChargeType;
                eodEmailMessage.Ord_FreightCostType = order.FreightCostType;
                // FreightTerms is filled from the same FreightChargeTerms value as
                // Ord_FreightChargeTerms.
                eodEmailMessage.FreightTerms = order.FreightChargeTerms;
                eodEmailMessage.Ord_DeliveryTerms = order.DeliveryTerms;
                eodEmailMessage.Ord_SalespersonEmail = order.SalespersonEmail;
                eodEmailMessage.Ord_Branch = order.Branch;
                eodEmailMessage.Ord_Area = order.Area;
                eodEmailMessage.Ord_Region = order.Region;
                eodEmailMessage.Ord_SpecialInstructions = order.SpecialInstructions;
                eodEmailMessage.Ord_InvoiceTerms = order.InvoiceTerms;
                eodEmailMessage.OrderComment = order.OrderComment;
                eodEmailMessage.Ord_TaxIdNumber = order.TaxIdNumber;
                eodEmailMessage.Ord_ExchangeRateCode = order.ExchangeRateCode;
            }

            List<SLCShipmentByOrder> orders = new List<SLCShipmentByOrder>();

            // A null, empty or whitespace orderId includes every order; otherwise only orders
            // whose OrderId equals it exactly. For example, with orders A and B, orderId "B" gives
            // B's lines only, and an id that matches nothing leaves LineItems as mapped.
            if (String.IsNullOrWhiteSpace(orderId))
            {
                orders = slcShipmentInformation.SLCShipmentByOrders.ToList();
            }
            else
            {
                orders = slcShipmentInformation.SLCShipmentByOrders.Where(p => p.OrderId == orderId).ToList();
            }

            // Line items are appended order by order, keeping the order sequence of the shipment's
            // collection.
            foreach (var shipmentByOrder in orders)
            {
                List<EODEmailMessageLineItem> eodEmailMessageLineItems = this.CreateLineItemsByOrder(shipmentByOrder);
                eodEmailMessage.LineItems.AddRange(eodEmailMessageLineItems);
            }

            return eodEmailMessage;
        }

        /// <summary>
        /// Creates line items
        /// </summary>
        private List<EODEmailMessageLineItem> CreateLineItemsByOrder(SLCShipmentByOrder slcShipmentByOrder)
        {
            // Builds the line items of one order and stamps each with that order's SalesOrder and
            // PONumber, so lines from several orders stay distinguishable in the combined list.
            List<EODEmailMessageLineItem> lineItems = new List<EODEmailMessageLineItem>();

            // Email details take precedence: an order with 2 email details and 5 shipment details
            // yields 2 line items, while a null or empty email-detail list yields the 5 shipment
            // lines.
            if (slcShipmentByOrder.SLCEmailDetails != null && slcShipmentByOrder.SLCEmailDetails.Count > 0)
            {
                foreach (var lineItem in slcShipmentByOrder.SLCEmailDetails)
                {
                    var eodLineItem = this.mapper.Map<EODEmailMessageLineItem>(lineItem);
                    eodLineItem.SalesOrder = slcShipmentByOrder.SalesOrder;
                    eodLineItem.PONumber = slcShipmentByOrder.PoNumber1;
                    lineItems.Add(eodLineItem);
                }

                return lineItems;
            }

            // Reached only when there are no email details; SLCShipmentDetails must then not be
            // null.
            foreach (var lineItem in slcShipmentByOrder.SLCShipmentDetails)
            {
                var eodLineItem = this.mapper.Map<EODEmailMessageLineItem>(lineItem);
                eodLineItem.SalesOrder = slcShipmentByOrder.SalesOrder;
                eodLineItem.PONumber = slcShipmentByOrder.PoNumber1;
                lineItems.Add(eodLineItem);
            }

            return lineItems;
        }
    }
}
