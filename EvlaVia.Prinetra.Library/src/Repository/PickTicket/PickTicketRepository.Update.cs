using System;
using System.Data.SqlClient;
using static EvlaVia.Prinetra.Library.Constants;
using EvlaVia.Prinetra.Library.Entities;
using EvlaVia.Common;
using System.Linq.Expressions;
using EvlaVia.Configuration.Entities;
using System.Linq;
using EvlaViaDynaChangeRules.Models;
using Newtonsoft.Json;
using System.Xml.Serialization;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Prinetra.Library.Abstraction;
using static EvlaVia.Configuration.Enums;
namespace EvlaVia.Prinetra.Library.Repository.PickTicket
{
    partial class PickTicketRepository : OrderRepository
    {
        private readonly SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Prinetra.GetADONetConnectionString());
        private decimal CalcOrderWeight(Order order)
        {
            decimal orderWeight = 0;
            foreach (var line in order.OrderDetails)
            {
                orderWeight = orderWeight + (Convert.ToDecimal(line.ShipQty) * Convert.ToDecimal(line.ItemWeight));
            }

            return orderWeight;
        }

        internal void UpdateOrder(Order order, ShipResult shipResult)
        {
            if (!Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.IsUpdatePickTicket && order.IsParent)//is parent
            {
                return;
            }

            decimal pickTicketNo = Convert.ToDecimal(order.OrderId);
            using (var context = new PrinetraEntities(Config.ERP.Prinetra.GetConnectionString()))
            {
                var pickTicket = context.oe_pick_ticket.SingleOrDefault(p => p.pick_ticket_no == pickTicketNo);
                if (pickTicket == null) return;
                pickTicket.tracking_no = shipResult.ShipmentInformation.MasterTrackingNumber;

                decimal freightCharge = 0;
                decimal.TryParse(order.ErpFreightCharge.ToString(), out freightCharge);

                pickTicket.freight_out = freightCharge;

                if (string.IsNullOrWhiteSpace(shipResult.ShipmentInformation.ShipDate))
                    pickTicket.ship_date = System.DateTime.Now;
                else
                    pickTicket.ship_date = Convert.ToDateTime(shipResult.ShipmentInformation.ShipDate);

                pickTicket.last_maintained_by = Constants.EvlaViaUser;

                context.SaveChanges();
                LogHelper.LogMessage("PickTicket has been updated.");
            }
        }
    }
}
