/*
 * Builds an Order for one ERP sales order by reading the oe_hdr row and its related customer,
 * line, item, sales rep, contact, carrier and currency rows through Dapper on one SqlConnection.
 * LoadByOrderNumber drives the flow: it loads the header and customer, then fills line details
 * before the header fields, because header totals, weight and the serial-number flag are computed
 * from the finished detail list. Raw rows are also attached as ERP entities next to the mapped
 * fields: OrderHeader on the order, and InvMaster and HeaderLine on each detail.
 */
using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.Prinetra.Library.Abstraction
{
    public abstract class OrderRepository
    {
        /// <summary>
        /// Derived classes supply the lookup by pick ticket; the loading logic below is shared.
        /// </summary>
        internal abstract Order LoadByPickTicket(decimal number);

        /// <summary>
        /// Opens one connection for all queries and disposes it before returning. It throws
        /// InvalidOperationException when no oe_hdr row matches, while a missing customer row only
        /// leaves the customer fields unset.
        /// </summary>
        internal Order LoadByOrderNumber(decimal orderNo)
        {
            var order = new Order();
            order.ERPEntities = new List<EvlaViaEntity>();

            using (var connection = new SqlConnection(Config.ERP.Prinetra.GetADONetConnectionString()))
            {
                // The order number is sent as a string parameter, and FirstOrDefault keeps only
                // the first header if several rows match.
                var pOeHdr = connection.Query<dynamic>("select * from oe_hdr where order_no = @orderNo", new { orderNo = orderNo.ToString() }).FirstOrDefault();
                if (pOeHdr == null)
                    throw new InvalidOperationException("Order " + orderNo + " was not found.");
                var pCustomerId = (decimal)pOeHdr.customer_id;
                var pCustomer = connection.Query<dynamic>("select * from customer where customer_id = @customerId", new { customerId = pCustomerId }).FirstOrDefault();

                PopulateCustomer(order, pCustomer);
                // OrderId must be set before PopulateOrderDetails, which reads it to select the
                // oe_line rows.
                order.OrderId = pOeHdr.order_no;
                PopulateOrderDetails(connection, order);
                // Runs after the details so that weight, totals and the serial flag see every
                // line. It also replaces the ShipCustomerName set by PopulateCustomer with the
                // header's ship-to name.
                PopulateOrder(connection, order, pOeHdr);

                #region OrderHeader (SourceEntity)

                // Keeps the whole raw header row alongside the mapped fields.
                order.ERPEntities.Add(new EvlaViaEntity(EvlaVia.Common.Enums.EvlaViaEntityType.ERP)
                {
                    EntityName = "OrderHeader",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(pOeHdr)
                });

                #endregion

            }

            return order;
        }

        private void PopulateCustomer(Order order, dynamic pCustomer)
        {
            // A missing customer row leaves CustomerNumber, Customer and the customer-based ship
            // name unset.
            if (pCustomer == null) return;

            order.CustomerNumber = pCustomer.customer_id.ToString();
            order.ShipCustomerName = pCustomer.customer_name;

            order.Customer = new Customer
            {
                Name = pCustomer.customer_name,
                MasterAccount = pCustomer.ar_account_no,
                CustomerType = pCustomer.ar_batch_type
            };
        }

        private void PopulateOrder(SqlConnection connection, Order order, dynamic oeHeader)
        {
            // SalesOrder also serves as the key for the sales rep and contact lookups below.
            order.OrderId = order.SalesOrder = oeHeader.order_no;
            order.ShipViaCode = oeHeader.carrier_id != null ? oeHeader.carrier_id.ToString() : "";

            if (!string.IsNullOrWhiteSpace(order.ShipViaCode))
            {
                // The carrier id is looked up in the address table. A missing row gives an empty
                // description, and a blank code skips the lookup so ShipViaDesc stays unset.
                var pCarrier = connection.Query<dynamic>("select * from address where id = @id", new { id = order.ShipViaCode }).FirstOrDefault();
                order.ShipViaDesc = pCarrier != null ? pCarrier.name : "";
            }

            order.AltShipViaCode = oeHeader.address_id != null ? oeHeader.address_id.ToString() : "";
            order.PoNumber1 = oeHeader.po_no;
            order.JobNumber = oeHeader.job_name;
            order.OrderType = oeHeader.order_type != null ? oeHeader.order_type.ToString() : "";
            order.InvoiceTerms = oeHeader.terms;

            var lSalesRep = connection.Query<dynamic>("select * from oe_hdr_salesrep where order_number = @orderNumber", new { orderNumber = order.SalesOrder }).ToList();
            if (lSalesRep != null && lSalesRep.Count > 0) {
                // Several reps are joined with commas, so reps 101 and 205 give "101,205". With no
                // rows, Salesperson keeps its previous value.
                order.Salesperson = string.Join(",", lSalesRep.Select(p => p.salesrep_id));
            }

            // Picks only the contacts whose id matches one of the order's sales rep ids and that
            // have an email address.
            var pContacts = connection.Query<dynamic>("select * from contacts where id in (select salesrep_id from oe_hdr_salesrep where order_number = @orderNumber) and email_address is not null", new { orderNumber = order.SalesOrder }).ToList();
            if (pContacts != null && pContacts.Count > 0)
            {
                order.SalespersonEmail = string.Join(",", pContacts.Select(p => p.email_address));
            }

            if (oeHeader.location_id != null)
            {
                order.Warehouse = oeHeader.location_id.ToString();
            }

            if (oeHeader.order_date != null)
            {
                order.OrderDate = oeHeader.order_date;
            }

            // True when at least one loaded line is flagged as needing serial numbers.
            order.IsOrderSerialNumberReq = order.OrderDetails.Count(p => p.IsSerialNumberReq) > 0;

            order.ShipCustomerName = oeHeader.ship2_name;
            order.ShipAddress1 = oeHeader.ship2_add1;
            order.ShipAddress2 = oeHeader.ship2_add2;
            order.ShipCity = oeHeader.ship2_city;
            order.ShipStateProv = oeHeader.ship2_state;
            order.ShipPostalCode = oeHeader.ship2_zip;
            order.ShipCountryName = oeHeader.ship2_country;
            // The same ship2_country value fills both the country name and the ISO code.
            order.ShipCountryCodeIso = oeHeader.ship2_country;

            // The currency is resolved in two steps, from currency_line to currency_hdr. An order
            // without a currency_line_uid gets a fixed default description.
            if (oeHeader.currency_line_uid != null)
            {
                var pCurrencyLine = connection.Query<dynamic>("select * from currency_line where currency_line_uid = @currencyLineUid", new { currencyLineUid = (object)oeHeader.currency_line_uid }).FirstOrDefault();
                var pCurrency = connection.Query<dynamic>("select * from currency_hdr where currency_id = @currencyId", new { currencyId = (object)pCurrencyLine.currency_id }).FirstOrDefault();

                order.CurrencyCode = pCurrency.currency_desc;
            }
            else
            {
                order.CurrencyCode = "U.S. Dollars";
            }

            // A blank or null flag counts as "Y". " n " trims and uppercases to "N", which marks
            // the order tax exempt; any other value means taxable.
            string pTaxable = !string.IsNullOrWhiteSpace(oeHeader.taxable) ? oeHeader.taxable.Trim().ToUpper() : "Y";
            order.IsTaxExempt = pTaxable == "N";
            order.OrderWeight = CalcOrderWeight(order);
            // Goods charge and invoice charge are both the sum of the line charges.
            order.OrdTotalGoodsCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
            order.OrdTotalInvoiceCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
            order.OrdTotalGoodsCost = order.OrderDetails.Select(p => p.TotalLineCost).Sum();

            // Every order loaded here is marked as allowed to ship.
            order.IsAllowShipment = true;
        }

        private void PopulateOrderDetails(SqlConnection connection, Order order)
        {
            // Resets the list and OrderedValue so that the accumulation below starts from empty
            // and zero.
            order.OrderDetails = new List<OrderDetail>();
            order.OrderedValue = 0;

            var pOeHdrNumber = order.OrderId;
            var pOrderDetails = connection.Query<dynamic>("select * from oe_line where order_no = @orderNo", new { orderNo = pOeHdrNumber }).ToList();

            foreach (var pOeLine in pOrderDetails)
            {

                var detail = new OrderDetail();
                detail.ERPEntities = new List<EvlaViaEntity>();
                // Each line runs its own inv_mast query keyed by this id.
                var pInvMastUId = (int)pOeLine.inv_mast_uid;
                var pItem = connection.Query<dynamic>("select * from inv_mast where inv_mast_uid = @invMastUid", new { invMastUid = pInvMastUId }).FirstOrDefault();

                detail.LineNumber = pOeLine.line_no.ToString();

                // A line whose item is missing keeps empty part fields and gets no InvMaster
                // entity, but it is still added to the order.
                if (pItem != null)
                {
                    detail.PartDesc = pItem.item_desc;
                    detail.PartNumber = pItem.item_id;
                    // The weight is kept as a string, defaulting to "0", and CalcOrderWeight
                    // converts it back.
                    detail.ItemWeight = pItem.weight != null ? pItem.weight.ToString() : "0";
                    detail.CaseWeight = pItem.net_weight;
                    detail.Width = pItem.width;
                    detail.Length = pItem.length;
                    detail.Height = pItem.height;

                    #region InvMaster (SourceEntity)

                    var pInvMaster = new EvlaViaInvMaster();

                    pInvMaster.StockCode = pItem.item_id;
                    pInvMaster.Description = pItem.item_desc;
                    pInvMaster.CountryOfOrigin = pItem.country_of_origin_code;

                    detail.EvlaViaInvMaster = pInvMaster;

                    var pInvMastEntity = new EvlaViaEntity(EvlaVia.Common.Enums.EvlaViaEntityType.ERP)
                    {
                        EntityName = "InvMaster",
                        EntityObject = DynamicEntityHelper.CreateEntityDapper(pItem)
                    };

                    detail.ERPEntities.Add(pInvMastEntity);

                    #endregion
                }

                detail.InitLineNumber = pOeLine.line_no.ToString();
                detail.CusPartNumber = pOeLine.customer_part_number;

                var pItemCost = 0m;
                // A line cost is computed only when ItemCost parses as a decimal; a blank ShipQty
                // counts as zero. For example, cost 3.5 and ship quantity 10 give 35.
                if (!string.IsNullOrWhiteSpace(detail.ItemCost) && decimal.TryParse(detail.ItemCost, out pItemCost))
                    detail.TotalLineCost = pItemCost * (!string.IsNullOrWhiteSpace(detail.ShipQty) ? decimal.Parse(detail.ShipQty) : 0);

                detail.IsCommodity = true;

                order.OrderDetails.Add(detail);

                // Null price or quantity count as zero, and a null unit size counts as 1. For
                // example, price 12.50, quantity 4 and unit size 2 add 12.50 × 4 / 2 = 25 to
                // OrderedValue.
                decimal unit_price = (pOeLine.unit_price != null) ? pOeLine.unit_price : 0m;
                decimal qty_ordered = (pOeLine.qty_ordered != null) ? pOeLine.qty_ordered : 0m;
                decimal unit_size = (pOeLine.unit_size != null) ? pOeLine.unit_size : 1m;
                order.OrderedValue += unit_price * qty_ordered / unit_size;


                #region HeaderLine (Source Entity)

                // Attaches the raw oe_line row to the detail, after the optional InvMaster entity.
                EvlaViaEntity ocEntity = new EvlaViaEntity(EvlaVia.Common.Enums.EvlaViaEntityType.ERP)
                {
                    EntityName = "HeaderLine",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(pOeLine)
                };

                detail.ERPEntities.Add(ocEntity);

                #endregion
            }
        }

        private decimal CalcOrderWeight(Order order)
        {
            decimal totalWeight = 0;

            foreach (var item in order.OrderDetails)
            {
                // Convert.ToDecimal turns a null string into 0, so a line without ShipQty or
                // ItemWeight adds nothing. Quantity "3" with weight "2.5" adds 7.5.
                totalWeight += (Convert.ToDecimal(item.ShipQty) * Convert.ToDecimal(item.ItemWeight));
            }

            return totalWeight;
        }
    }
}
