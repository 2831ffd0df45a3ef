using EvlaVia.BusinessLog.Repository;
using System;
using System.Data.SqlClient;
using EvlaVia.Prinetra.Library.Repository.Utility;
using EvlaVia.Prinetra.Library.Constants;
using EvlaVia.Prinetra.Library.Entities;
using EvlaVia.Prinetra.Library.CONFIG.Prinetra;
using EvlaVia.Common;
using EvlaVia.Prinetra.Library.Repository.CommonUtility;
using EvlaVia.Prinetra.Clients;
using EvlaVia.ServiceResult;
using System.Linq.Expressions;
using EvlaVia.Configuration.Entities;
using System.Linq;
using EvlaVia.Prinetra.Library.Foundations;
using EvlaVia.Prinetra.Library.ModelsExtension;
using EvlaViaDynaChangeRules.Models;
using static EvlaViaDynaChangeRules.Models.CompanyOptionEnums;
using Newtonsoft.Json;
using System.Xml.Serialization;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Helpers.String;
using EvlaVia.Common.ERP;
using EvlaVia.Common.ERP.SupportingFiles;
using EvlaVia.Prinetra.Library.Abstraction;
using EvlaVia.Configuration.Enums;
using EvlaVia.Common.SupportingFiles;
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
