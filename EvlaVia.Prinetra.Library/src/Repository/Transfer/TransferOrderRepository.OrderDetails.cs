using Dapper;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Prinetra.Library.Abstraction;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvlaVia.Prinetra.Library.Repository.Transfer
{
    internal partial class TransferOrderRepository : OrderRepository
    {
        #region Methods

        private void PopulateOrderDetails(IDbConnection connection, Order order, dynamic transfer)
        {
            order.OrderDetails = new List<OrderDetail>();

            decimal orderKey = transfer.transfer_no;

            foreach (dynamic item in connection.Query("select * from transfer_line where transfer_no = @transferNo", new { transferNo = orderKey }).ToList())
            {
                OrderDetail orderDetail = new OrderDetail
                {
                    ERPEntities = new List<EvlaViaEntity>()
                };

                int invMastUid = (int)item.inv_mast_uid;

                dynamic invMastLineItem = connection.Query("select * from inv_mast where inv_mast_uid = @invMastUid", new { invMastUid }).FirstOrDefault();

                orderDetail.LineNumber = item.line_no.ToString();

                if (invMastLineItem != null)
                {
                    orderDetail.PartDesc = invMastLineItem.item_desc;
                    orderDetail.PartNumber = invMastLineItem.item_id;
                    orderDetail.ItemWeight = invMastLineItem.weight == null ? "0" : invMastLineItem.weight.ToString();
                    orderDetail.CaseWeight = invMastLineItem.net_weight;
                    orderDetail.Width = invMastLineItem.width;
                    orderDetail.Length = invMastLineItem.length;
                    orderDetail.Height = invMastLineItem.height;

                    //Populate evlavia generic part master class.
                    EvlaViaInvMaster evlaViaInvMaster = new EvlaViaInvMaster
                    {
                        StockCode = invMastLineItem.item_id,
                        Description = invMastLineItem.item_desc,
                        CountryOfOrigin = invMastLineItem.country_of_origin_code
                    };
                               
                    orderDetail.EvlaViaInvMaster = evlaViaInvMaster;

                    //Get temp inv master record as entity.
                    EvlaViaEntity invMasterdynEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                    {
                        EntityName = "InvMaster",
                        EntityObject = DynamicEntityHelper.CreateEntityDapper(invMastLineItem)
                    };

                    orderDetail.ERPEntities.Add(invMasterdynEntity);
                }

                if (sqlClientHelper.IsTableExists("inv_mast_ud")) //This should never happened but there is a posibility there is no inv master user defined table in prophet 21.
                {
                    dynamic invMastudLineItem = connection.Query("select * from inv_mast_ud where inv_mast_uid = @invMastUid", new { invMastUid }).FirstOrDefault();

                    if (invMastudLineItem != null)
                    {
                        EvlaViaEntity invMasterudtdynEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                        {
                            EntityName = "inv_mast_ud",
                            EntityObject = DynamicEntityHelper.CreateEntityDapper(invMastudLineItem)
                        };

                        orderDetail.ERPEntities.Add(invMasterudtdynEntity);
                    }
                }

                if (item.units_requested != null && item.unit_size != null && item.qty_to_transfer != null)
                {
                    orderDetail.BackOrderQty = ((item.units_requested * item.unit_size - item.qty_to_transfer).ToString());
                }

                orderDetail.CusPartNumber = item.customer_part_number;
                orderDetail.ItemUom = item.unit_of_measure;

                if (!string.IsNullOrWhiteSpace(orderDetail.ItemCost) && decimal.TryParse(orderDetail.ItemCost, out decimal itemcost))
                {
                    orderDetail.TotalLineCost = itemcost * (string.IsNullOrWhiteSpace(orderDetail.ShipQty) ? 0 : decimal.Parse(orderDetail.ShipQty));
                }

                PerformOrderDetailCalculations(orderDetail, item);
                orderDetail.IsCommodity = true;
                order.OrderDetails.Add(orderDetail);


                //Added to support sales line export in dynamics using order detail dyn enity.
                EvlaViaEntity transferOrderDynEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "TransferLine",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(item)
                };

                orderDetail.ERPEntities.Add(transferOrderDynEntity);
            }
        }

        #endregion Methods
    }
}
