using System.Linq;
using System.Net.Http;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaViaDynaChangeRules.Models;
using EvlaVia.Prinetra.Library.Abstraction;
using EvlaVia.Prinetra.Library.Models;
using Newtonsoft.Json;
using System.Data.Entity.Validation;
using EvlaVia.Helpers;
using EvlaVia.Common;
using EVMETEC.UI.Service.Model;

namespace EvlaVia.Prinetra.Library.Repository.PickTicket
{
    partial class PickTicketRepository : OrderRepository
    {
        private void PerformOrderDetailCalculations(OrderDetail orderDetail, dynamic detail, dynamic headerLine)
        {
            decimal taxableAmount = headerLine.sales_tax == null ? 0 : headerLine.sales_tax;
            decimal unitPrice = headerLine.unit_price == null ? 0 : headerLine.unit_price;
            decimal unitSize = detail.unit_size == null ? 1 : detail.unit_size;
            decimal printQuantity = detail.print_quantity == null ? 0 : detail.print_quantity;
            printQuantity /= unitSize;
            decimal orderQuantity = headerLine.qty_ordered == null ? 0 : headerLine.qty_ordered;
            orderQuantity /= unitSize;
            orderDetail.ShipQty = printQuantity.ToString();
            LogHelper.LogMessage("IsInitiatedFromEVMETEC : " + Config.ERP.Prinetra.IsInitiatedFromEVMETEC.ToString(), "", "PerformOrderDetailCalculations");
            P21LineItem changedLineItem = null;
            if (Config.ERP.Prinetra.IsInitiatedFromEVMETEC && Config.ERP.Prinetra.ChangedLineItems != null)
            {
                changedLineItem = Config.ERP.Prinetra.ChangedLineItems.FirstOrDefault(p =>
                    p.PickTicketNumber == detail.pick_ticket_no.ToString() && p.LineId == detail.line_number.ToString());
            }
            if (changedLineItem != null)
            {
                LogHelper.LogMessage("Changed Shipped Quantity for : " + detail.pick_ticket_no + " Line Number : " + detail.line_number);
                orderDetail.ShipQty = changedLineItem.UnitQuantity;
                decimal changedQuantity;
                if (decimal.TryParse(orderDetail.ShipQty, out changedQuantity))
                {
                    printQuantity = changedQuantity;
                }
            }
            orderDetail.OrderQty = orderQuantity.ToString();
            orderDetail.ItemPrice = unitPrice;
            orderDetail.ItemDiscPrice = unitPrice;
            orderDetail.ItemCost = unitPrice.ToString();
            orderDetail.TotalLineCharge = (orderDetail.ItemDiscPrice * printQuantity).Value;
            orderDetail.TotalLineCost = (decimal.Parse(orderDetail.ItemCost) * printQuantity);
            if (printQuantity > 0 && orderQuantity > 0)
            {
                if (taxableAmount > 0)
                {
                    orderDetail.TotalLineCharge = (printQuantity * (unitPrice + (taxableAmount / orderQuantity)));
                    orderDetail.TotalLineCost = (printQuantity * (unitPrice + (taxableAmount / orderQuantity)));
                }
            }
        }
    }
}
