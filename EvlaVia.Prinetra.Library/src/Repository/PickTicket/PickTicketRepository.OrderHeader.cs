using System;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using Dapper;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Prinetra.Library.Abstraction;

namespace EvlaVia.Prinetra.Library.Repository.PickTicket
{
    internal partial class PickTicketRepository : OrderRepository
    {
        private void PopulateOrder(SqlConnection connection, Order order, dynamic pickTicket, dynamic oeHeader)
        {
            order.OrderId = (pickTicket.pick_ticket_no).ToString();
            order.SalesOrder = (oeHeader.order_no);
            order.ShipViaCode = (pickTicket.carrier_id == null) ? "" : (pickTicket.carrier_id).ToString();

            if (!string.IsNullOrWhiteSpace(order.ShipViaCode))
            {
                dynamic carrier = connection.Query<dynamic>("select * from address where id = @id", new { id = order.ShipViaCode }).FirstOrDefault();
                order.ShipViaDesc = (carrier == null) ? "" : (carrier.name);
            }

            order.AltShipViaCode = (oeHeader.address_id == null) ? "" : (oeHeader.address_id).ToString();
            order.SpecialInstructions = (pickTicket.instructions);
            order.InvoiceNumber = (pickTicket.invoice_no == null) ? "" : (pickTicket.invoice_no).ToString();

            order.PoNumber1 = (oeHeader.po_no);
            order.JobNumber = (oeHeader.job_name);
            order.OrderType = (oeHeader.order_type == null) ? "" : (oeHeader.order_type).ToString();
            order.ReqShipDate = (pickTicket.ship_date);
            order.InvoiceTerms = (oeHeader.terms);

            var salespersons = connection.Query<dynamic>("select * from oe_hdr_salesrep where order_number = @orderNumber", new { orderNumber = order.SalesOrder }).ToList();
            if (salespersons != null && salespersons.Count > 0)
            {
                order.Salesperson = string.Join(",", salespersons.Select(p => p.salesrep_id));
            }

            var salespersons_contact = connection.Query<dynamic>("select * from contacts where id in (select salesrep_id from oe_hdr_salesrep where order_number = @orderNumber) and email_address is not null", new { orderNumber = order.SalesOrder }).ToList();
            if (salespersons_contact != null && salespersons_contact.Count > 0)
            {
                order.SalespersonEmail = string.Join(",", salespersons_contact.Select(p => p.email_address));
            }

            if (pickTicket.location_id != null)
            {
                order.Warehouse = pickTicket.location_id.ToString();
            }

            if (oeHeader.order_date != null)
            {
                order.OrderDate = oeHeader.order_date;
            }


            order.IsOrderSerialNumberReq = order.OrderDetails.Count(p => p.IsSerialNumberReq == true) > 0;

            order.ShipPostalCode = oeHeader.ship2_zip;

            if (oeHeader.currency_line_uid != null)
            {
                var currency_line = connection.Query<dynamic>("select * from currency_line where currency_line_uid = @currencyLineUid", new { currencyLineUid = (object)oeHeader.currency_line_uid }).FirstOrDefault();
                var currency_hdr = connection.Query<dynamic>("select * from currency_hdr where currency_id = @currencyId", new { currencyId = (object)currency_line.currency_id }).FirstOrDefault();
                order.CurrencyCode = (currency_hdr.currency_desc);
            }
            else
            {
                order.CurrencyCode = "U.S. Dollars";
            }

            string taxable = (!string.IsNullOrWhiteSpace(oeHeader.taxable)) ? (oeHeader.taxable).Trim().ToUpper() : "Y";

            order.IsTaxExempt = taxable == "N";

            order.OrderWeight = CalcOrderWeight(order);

            order.IsCustomerOnHold = ((pickTicket.pick_and_hold) == "Y");

            order.OrdTotalGoodsCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
            order.OrdTotalInvoiceCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
            order.OrdTotalGoodsCost = order.OrderDetails.Select(p => p.TotalLineCost).Sum();

            var pickTicketEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            pickTicketEntity.EntityName = "PickTicket";
            pickTicketEntity.EntityObject = (DynamicEntityHelper.CreateEntityDapper(pickTicket));
            order.ERPEntities.Add(pickTicketEntity);

            var oeHdrEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            oeHdrEntity.EntityName = "OrderHeader";
            oeHdrEntity.EntityObject = (DynamicEntityHelper.CreateEntityDapper(oeHeader));
            order.ERPEntities.Add(oeHdrEntity);

            if (oeHeader.contact_id != null)
            {
                var contactData = connection.Query<dynamic>("select * from contacts where id = @contactId", new { contactId = (object)oeHeader.contact_id }).FirstOrDefault();
                var contactEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                contactEntity.EntityName = "Contact";
                contactEntity.EntityObject = (DynamicEntityHelper.CreateEntityDapper(contactData));
                order.ERPEntities.Add(contactEntity);
            }

            order.IsAllowShipment = true;
        }
    }
}
