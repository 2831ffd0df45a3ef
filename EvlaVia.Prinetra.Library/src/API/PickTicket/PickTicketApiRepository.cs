/*
 * Builds an Order for shipping from a pick ticket number by querying the P21 cloud client for the
 * pick ticket, the sales order header, the customer, each ticket line with its inventory item, and
 * the carrier and contact. LoadByPickTicket blocks on GetByPickTicketNo, which creates the Order
 * and fills it in a fixed order: customer, then line details, then header fields, then sold-to
 * address. PopulateOrder must run after PopulateOrderDetails, because its totals, serial flag and
 * weight are computed from the OrderDetails list the detail pass builds. The raw records fetched
 * along the way are attached to the order and its lines as ERPEntities under fixed entity names.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Prinetra.Library.API.Models;
using EvlaVia.Prinetra.Library.Abstraction;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace EvlaVia.Prinetra.Library.API.PickTicket
{
    /// <summary>
    /// Order repository that reads from the cloud API; only the pick ticket lookup is overridden
    /// here.
    /// </summary>
    internal class PickTicketApiRepository : OrderRepository
    {
        /// <summary>
        /// One client per repository instance, shared by every lookup below.
        /// </summary>
        private P21CloudClient p21CloudClient = new P21CloudClient();

        internal override Order LoadByPickTicket(decimal number)
        {
            // Runs the async load on the thread pool and blocks until it finishes, so awaits
            // inside do not resume on the caller's synchronization context;
            // GetAwaiter().GetResult() rethrows the original exception rather than an
            // AggregateException.
            return System.Threading.Tasks.Task.Run(() => GetByPickTicketNo(number)).GetAwaiter().GetResult();
        }

        private async Task<Order> GetByPickTicketNo(decimal pickTicketNo)
        {
            // ERPEntities is created up front because PopulateCustomer and PopulateOrder append to
            // it.
            var result = new Order { ERPEntities = new List<EvlaViaEntity>() };
            var pTicketDataObject = await p21CloudClient.GetDataObject<DataPickTicket>(typeof(evmetec_view_oe_pick_ticket), "evmetec_view_oe_pick_ticket", "pick_ticket_no", pickTicketNo.ToString());
            var pickTicket = pTicketDataObject.Value.FirstOrDefault();
            if (pickTicket == null)
            {
                // An unknown ticket number yields null, unlike a deleted ticket, which yields an
                // Order with an error.
                return null;
            }
            // Any flag other than "N", including null, stops the load here, so the returned order
            // has no customer, lines or header fields.
            if (pickTicket.delete_flag != "N")
            {
                result.IsAllowShipment = false;
                result.LoadError = "Order is cancelled/deleted.";
                return result;
            }
            string orderNo = pickTicket.order_no;
            var oeHeader = await p21CloudClient.GetExtendedObject<OrderHeader>("api/sales/orders/"+ orderNo, true);

            await PopulateCustomer(result, oeHeader);
            await PopulateOrderDetails(result, pickTicket, oeHeader);
            await PopulateOrder(result, pickTicket, oeHeader);
            PopulateSoldAddress(result, oeHeader);
            return result;
        }
        private void PopulateSoldAddress(Order order, OrderHeader oeHeader)
        {
                // Sold-to fields are filled from the header's ship-to values.
                order.SoldCustomerName = oeHeader.ShipToName;
                order.SoldAddress1 = oeHeader.ShipToAddress1;
                order.SoldAddress2 = oeHeader.ShipToAddress2;
                order.SoldCity = oeHeader.ShipToCity;
                order.SoldStateProv = oeHeader.OeHdrShip2State;
                order.SoldCountryName = oeHeader.ShipToCountry;
                order.SoldPostalCode = oeHeader.ZipCode;
        }

        private async Task PopulateCustomer(Order order, OrderHeader oeHeader)
        {
            string CustomerId = oeHeader.CustomerId.ToString();
            // The customer key joins company and customer id with an underscore, e.g. company 1
            // and customer 100 give "api/entity/customers/1_100".
            var customer = await p21CloudClient.GetExtendedObject<CustomerEntity>("api/entity/customers/" + oeHeader.CompanyId + "_" + CustomerId, true);
            if (customer == null)
            {
                // Without a customer record the order keeps no customer number or name, and
                // loading continues.
                return;
            }

            order.CustomerNumber = customer.CustomerId.ToString();
            order.ShipCustomerName = customer.CustomerName;
            order.Customer= new Configuration.Entities.Customer { Name = customer.CustomerName };
            order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "Customer", EntityObject = customer });
            if (customer.UserDefinedFields != null)
            {
                // User defined fields are turned into an ExpandoObject and then into a separate
                // "customer_ud" entity; the raw field is cleared afterwards.
                dynamic ExpObject = JsonConvert.DeserializeObject<ExpandoObject>(customer.UserDefinedFields.ToString(), new ExpandoObjectConverter());
                order.ERPEntities.Add(new EvlaViaEntity(default(EvlaViaEntityType)) { EntityName = "customer_ud", EntityObject = DynamicEntityHelper.CreateEntityDapper(ExpObject) });
                customer.UserDefinedFields = null;
            }
        }

        private async Task PopulateOrderDetails(Order order, evmetec_view_oe_pick_ticket pickTicket, OrderHeader oeHeader)
        {
            order.OrderDetails = new List<OrderDetail>();
            order.OrderedValue = 0m;
            // Each ticket line costs one inventory view query and, when the item exists, one parts
            // API call, all made one after another.
            var pTicketDeatailDataObject = await p21CloudClient.GetDataObject<DataPickTicketDetail>(typeof(evmetec_view_oe_pick_ticket_detail), "evmetec_view_oe_pick_ticket_detail", "pick_ticket_no", pickTicket.pick_ticket_no.ToString());
            foreach (var detail in pTicketDeatailDataObject.Value)
            {
                var orderDetail = new OrderDetail();
                orderDetail.ERPEntities = new List<EvlaViaEntity>();

                var invMastDataObject = await p21CloudClient.GetDataObject<DataInvMaster>(typeof(evmetec_view_inv_mast), "evmetec_view_inv_mast", "inv_mast_uid", detail.inv_mast_uid.ToString());
                var invMaster = invMastDataObject.Value.FirstOrDefault();
                var oe_line_no = detail.oe_line_no;

                // Throws InvalidOperationException if the header has no line with this order line
                // number.
                var oeLine = oeHeader.Lines.list.First(p => p.LineNo == oe_line_no);

                orderDetail.LineNumber = detail.line_number.ToString();
                if (invMaster != null)
                {
                    orderDetail.PartDesc = invMaster.item_desc;
                    orderDetail.PartNumber = invMaster.item_id;
                    // A missing weight becomes "0" so CalcOrderWeight can still convert it.
                    orderDetail.ItemWeight = invMaster.weight == null ? "0" : invMaster.weight.ToString();
                    orderDetail.CaseWeight = invMaster.net_weight;
                    orderDetail.Width = invMaster.width;
                    orderDetail.Length = invMaster.length;
                    orderDetail.Height = invMaster.height;
                    orderDetail.EvlaViaInvMaster = new EvlaViaInvMaster { StockCode = invMaster.item_id, Description = invMaster.item_desc };
                    orderDetail.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "InvMaster", EntityObject = invMaster });

                    // Parts are looked up by item id, and their user defined fields become an
                    // "inv_mast_ud" entity in the same way as the customer's.
                    var invMasterExtended = await p21CloudClient.GetExtendedObject<InvMasterEntity>("api/inventory/parts/" + invMaster.item_id, true);
                    if (invMasterExtended.UserDefinedFields != null)
                    {
                            dynamic ExpObject2 = JsonConvert.DeserializeObject<ExpandoObject>(invMasterExtended.UserDefinedFields.ToString(), new ExpandoObjectConverter());
                            orderDetail.ERPEntities.Add(new EvlaViaEntity(default(EvlaViaEntityType)) { EntityName = "inv_mast_ud", EntityObject = DynamicEntityHelper.CreateEntityDapper(ExpObject2) });
                            invMasterExtended.UserDefinedFields = null;
                    }

                }
                orderDetail.InitLineNumber = detail.oe_line_no.ToString();
                // Set only when both quantities exist, e.g. 10 requested and 6 to pick give "4".
                if (detail.qty_requested != null && detail.qty_to_pick != null)
                {
                    orderDetail.BackOrderQty = (detail.qty_requested - detail.qty_to_pick).ToString();
                }
                orderDetail.CusPartNumber = detail.print_part_no;
                orderDetail.ItemUom = detail.unit_of_measure;

                decimal cost;
                if (string.IsNullOrWhiteSpace(orderDetail.ItemCost) && decimal.TryParse(orderDetail.ItemCost, out cost))
                {
                    orderDetail.TotalLineCost = cost * (string.IsNullOrWhiteSpace(orderDetail.ShipQty) ? decimal.Parse(orderDetail.ShipQty) : 0);
                }

                // Sets the ship and order quantities, prices and line charge and cost for this
                // line.
                PerformOrderDetailCalculations(orderDetail, detail, oeLine);
                orderDetail.IsCommodity = true;
                order.OrderDetails.Add(orderDetail);
                orderDetail.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "PickTicketDetail", EntityObject = detail });
                orderDetail.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "HeaderLine", EntityObject = oeLine });
                // Ordered value uses the header line's unit price and quantity, not the picked
                // quantity, e.g. 2.50 × 4 adds 10.00.
                var total = Convert.ToDecimal(oeLine.UnitPrice) * Convert.ToDecimal(oeLine.UnitQuantity);
                order.OrderedValue += total;

            }
        }

        /// <summary>
        /// Price, discounted price and cost are all the header unit price; charge and cost are that
        /// price times the ship quantity, e.g. 5 × 3 gives 15 for both.
        /// </summary>
        private void PerformOrderDetailCalculations(OrderDetail orderDetail, dynamic detail, LineItem headerLine)
        {
            decimal unitPrice = Convert.ToDecimal(headerLine.UnitPrice);
            // Ship quantity starts from the detail's print quantity, or zero when it is null.
            decimal shipQty = detail.print_quantity != null ? detail.print_quantity : 0m;
            decimal unitQty = Convert.ToDecimal(headerLine.UnitQuantity);
            orderDetail.ShipQty = shipQty.ToString();
            LogHelper.LogMessage("IsInitiatedFromEVMETEC : " + Config.ERP.P21Cloud.IsInitiatedFromEVMETEC.ToString());
            // When the run comes from EVMETEC, an entry in ChangedLineItems matching this ticket
            // and line number, compared as strings, replaces the ship quantity.
            if (Config.ERP.P21Cloud.IsInitiatedFromEVMETEC && Config.ERP.P21Cloud.ChangedLineItems != null)
            {
                var changedItem = Config.ERP.P21Cloud.ChangedLineItems.FirstOrDefault(p=> p.PickTicketNumber == detail.pick_ticket_no.ToString() && p.LineId == detail.line_number.ToString());
                if (changedItem != null)
                {
                    LogHelper.LogMessage("Changed Shipped Quantity for : " + detail.pick_ticket_no + " Line Number : " + detail.line_number);
                    orderDetail.ShipQty = changedItem.UnitQuantity;
                    shipQty = Convert.ToDecimal(changedItem.UnitQuantity);
                }
            }
            orderDetail.OrderQty = unitQty.ToString();
            orderDetail.ItemPrice = unitPrice;
            orderDetail.ItemDiscPrice = unitPrice;
            orderDetail.ItemCost = unitPrice.ToString();
            orderDetail.TotalLineCharge = orderDetail.ItemDiscPrice.Value * shipQty;
            orderDetail.TotalLineCost = decimal.Parse(orderDetail.ItemCost) * shipQty;
        }

        /// <summary>
        /// Requires OrderDetails to be filled already.
        /// </summary>
        private async Task PopulateOrder(Order order, evmetec_view_oe_pick_ticket pickTicket, OrderHeader oeHeader)
        {
            order.OrderId = pickTicket.pick_ticket_no.ToString();
            order.SalesOrder = pickTicket.order_no;
            // A carrier id is looked up in the address view and its name becomes the ship-via
            // description, or "" if no row is found.
            order.ShipViaCode = pickTicket.carrier_id.HasValue ? pickTicket.carrier_id.ToString() : "";
            if (!string.IsNullOrWhiteSpace(order.ShipViaCode))
            {
                var carrier = await p21CloudClient.GetDataObject<DataAddress>(typeof(evmetec_view_address), "evmetec_view_address", "id", order.ShipViaCode);
                var carrierItem = carrier.Value.FirstOrDefault();
                order.ShipViaDesc = carrierItem != null ? carrierItem.name : "";
            }
            string shipToAddress1 = oeHeader.ShipToAddress1 == null ? "" : oeHeader.ShipToAddress1;
            // AltShipViaCode holds at most the first 20 characters of the first ship-to address
            // line.
            shipToAddress1 = shipToAddress1.Length > 20 ? shipToAddress1.Substring(0, 20) : shipToAddress1;
            order.AltShipViaCode = shipToAddress1;
            order.SpecialInstructions = pickTicket.instructions;
            order.InvoiceNumber = pickTicket.invoice_no.HasValue ? pickTicket.invoice_no.ToString() : "";
            order.PoNumber1 = oeHeader.PoNo;
            order.JobNumber = oeHeader.JobName;
            order.OrderType = oeHeader.QuoteType != null ? oeHeader.QuoteType.ToString() : "";
            order.ReqShipDate = pickTicket.ship_date;
            order.InvoiceTerms = oeHeader.Terms;
            if (oeHeader.Salesreps.list.Count > 0)
            {
                // Salesrep ids are joined with commas, e.g. "A1,B2".
                order.Salesperson = string.Join(",", oeHeader.Salesreps.list.Select(p => p.SalesrepId));
            }
            order.Warehouse = pickTicket.location_id.ToString();
            order.OrderDate = oeHeader.OrderDate;
            order.IsOrderSerialNumberReq = order.OrderDetails.Count(p => p.IsSerialNumberReq == true) > 0;
            order.ShipPostalCode = oeHeader.ZipCode;
            if (!string.IsNullOrWhiteSpace(oeHeader.CurrencyID))
            {
                order.CurrencyCode = oeHeader.CurrencyID;
            }
            else
            {
                order.CurrencyCode = "U.S. Dollars"; // Default to U.S Dollars
            }
            // Tax exempt only when every header line has TaxItem "N"; with no lines All returns
            // true.
            order.IsTaxExempt = oeHeader.Lines.list.All(p => p.TaxItem == "N");
            order.OrderWeight = CalcOrderWeight(order);
            order.IsCustomerOnHold = pickTicket.pick_and_hold == "Y";
            // Goods and invoice charge both equal the sum of line charges, so no freight or tax is
            // added here.
            order.OrdTotalGoodsCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
            order.OrdTotalInvoiceCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
            order.OrdTotalGoodsCost = order.OrderDetails.Select(p => p.TotalLineCost).Sum();
            order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "PickTicket", EntityObject = pickTicket });
            order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "OrderHeader", EntityObject = oeHeader });
            if (!string.IsNullOrWhiteSpace(oeHeader.ContactId))
            {
                // The contact id is wrapped in single quotes with embedded quotes doubled, e.g.
                // ab'c becomes 'ab''c'; a missing row adds a Contact entity whose object is null.
                var contact = await p21CloudClient.GetDataObject<DataContacts>(typeof(evmetec_view_contact), "evmetec_view_contacts", "id", "'" + oeHeader.ContactId.Replace("'", "''") + "'");
                var contactEntity = contact.Value.FirstOrDefault();
                order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "Contact", EntityObject = contactEntity });
            }

            // Set only here, so it is true only for tickets that passed the delete check and were
            // fully loaded.
            order.IsAllowShipment = true;

        }
        /// <summary>
        /// Sums ship quantity times item weight over all lines, e.g. 3 × 2.5 plus 2 × 1 gives 9.5;
        /// a line with no inventory record has no weight, which converts to zero.
        /// </summary>
        private decimal CalcOrderWeight(Order order)
        {
            var result = decimal.Zero;
            foreach (var orderDetail in order.OrderDetails)
            {
                result += Convert.ToDecimal(orderDetail.ShipQty) * Convert.ToDecimal(orderDetail.ItemWeight);
            }
            return result;
        }
    }
}
