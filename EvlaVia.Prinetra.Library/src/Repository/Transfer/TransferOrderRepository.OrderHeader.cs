using System;
using System.Linq;
using System.Data.SqlClient;

using Dapper;

using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;

using EvlaVia.Prinetra.Library.Abstraction;
using EvlaVia.Common.Helpers;
using EvlaVia.Helpers.Serialization;
using EvlaVia.Helpers.Dynamic;

namespace EvlaVia.Prinetra.Library.Repository.Transfer
{
    internal partial class TransferOrderRepository : OrderRepository
    {
        private void PopulateOrder(SqlConnection connection, Order order, dynamic transfer)
        {
            order.OrderId = transfer.transfer_no.ToString();
            order.SalesOrder = order.OrderId;

            order.ShipViaCode = transfer.carrier_id != null ? transfer.carrier_id.ToString() : "";
            if (!string.IsNullOrWhiteSpace(order.ShipViaCode))
            {
                dynamic shipvia = connection.Query("select * from address where id = @id", new { id = order.ShipViaCode }).FirstOrDefault();
                order.ShipViaDesc = shipvia != null ? shipvia.name : "";
            }
            order.SpecialInstructions = transfer.shipping_instructions;
            order.ReqShipDate = transfer.required_ship_date;

            if (transfer.to_location_id != null)
            {
                order.Warehouse = transfer.to_location_id.ToString();
                string locationId = transfer.to_location_id.ToString();
                dynamic address = connection.Query("select * from address where id = @id", new { id = locationId }).FirstOrDefault();
                order.ShipPostalCode = address != null ? address.phys_postal_code : "";

            }
            order.OrderDate = transfer.transfer_date;
            order.IsOrderSerialNumberReq = order.OrderDetails.Count(p => p.IsSerialNumberReq) > 0;
            order.CurrencyCode = "U.S. Dollars";
            order.OrderWeight = CalcOrderWeight(order);
            order.OrdTotalGoodsCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
            order.OrdTotalInvoiceCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
            order.OrdTotalGoodsCost = order.OrderDetails.Select(p => p.TotalLineCost).Sum();


            EvlaViaEntity entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            entity.EntityName = "transfer";
            entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(transfer);
            order.ERPEntities.Add(entity);
            order.IsAllowShipment = true;
        }
    }
}
