using Dapper;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.Brironix.Library.Repository.Release
{
    public partial class ReleaseOrderRepository : OrderRepository
    {
        public void LoadERPEntitiesByOrderId(string ordNum, string ordRelNum, Configuration.Entities.Order order)
        {
            try
            {
                ordRel = ord = udOrd = customer = udCustomer = shipTo = udShipTo = shipVia = udShipVia = null;
                using (var con = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
                {
                    ordRel = con.Query<dynamic>("Select * From " + dbOwner + "OrderRel where LineType = 'PART' and Company = @company and Plant = @plant and OrderNum = @orderNum and OrderRelNum = @orderRelNum", new { company = company, plant = plant, orderNum = ordNum, orderRelNum = ordRelNum }).FirstOrDefault();
                    if (ordRel == null)
                        return;
                    ord = con.Query<dynamic>("Select * From " + dbOwner + "OrderHed where Company = @company and Plant = @plant and OrderNum = @orderNum", new { company = company, plant = plant, orderNum = ordNum }).FirstOrDefault();
                    if (ord != null && sqlClientHelper.IsTableExists("OrderHed_UD", this.tableSchema))
                        udOrd = con.Query<dynamic>("Select * From " + dbOwner + "OrderHed_UD where ForeignSysRowID = @foreignSysRowID", new { foreignSysRowID = ord.SysRowID }).FirstOrDefault();
                    if (ordRel.ShipToCustNum != null)
                    {
                        customer = con.Query<dynamic>("Select * From " + dbOwner + "Customer where Company = @company and CustNum = @custNum", new { company = company, custNum = ordRel.ShipToCustNum }).FirstOrDefault();
                        if (customer != null && sqlClientHelper.IsTableExists("Customer_UD", this.tableSchema))
                            udCustomer = con.Query<dynamic>("Select * From " + dbOwner + "Customer_UD where ForeignSysRowID = @foreignSysRowID", new { foreignSysRowID = customer.SysRowID }).FirstOrDefault();
                    }
                    if (ordRel.ShipToCustNum != null && ordRel.ShipToNum != null)
                    {
                        shipTo = con.Query<dynamic>("Select * From " + dbOwner + "ShipTo where Company = @company and CustNum = @custNum and ShipToNum = @shipToNum", new { company = company, custNum = ordRel.ShipToCustNum, shipToNum = ordRel.ShipToNum }).FirstOrDefault();
                        if (shipTo != null && sqlClientHelper.IsTableExists("ShipTo_UD", this.tableSchema))
                            udShipTo = con.Query<dynamic>("Select * From " + dbOwner + "ShipTo_UD where ForeignSysRowID = @foreignSysRowID", new { foreignSysRowID = shipTo.SysRowID }).FirstOrDefault();
                    }
                    if (ordRel.ShipViaCode != null)
                    {
                        shipVia = con.Query<dynamic>("Select * From " + dbOwner + "ShipVia where Company = @company and ShipViaCode = @shipViaCode", new { company = company, shipViaCode = ordRel.ShipViaCode }).FirstOrDefault();
                        if (shipVia != null && sqlClientHelper.IsTableExists("ShipVia_UD", this.tableSchema))
                            udShipVia = con.Query<dynamic>("Select * From " + dbOwner + "ShipVia_UD where ForeignSysRowID = @foreignSysRowID", new { foreignSysRowID = shipVia.SysRowID }).FirstOrDefault();
                    }
                    order.ERPEntities = new List<EvlaViaEntity>();
                    var EvlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                    EvlaViaEntity.EntityName = "OrderRel_Header";
                    EvlaViaEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(ordRel);
                    order.ERPEntities.Add(EvlaViaEntity);
                    if (ord != null)
                    {
                        EvlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        EvlaViaEntity.EntityName = "OrderHed";
                        EvlaViaEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(ord);
                        order.ERPEntities.Add(EvlaViaEntity);
                    }
                    if (customer != null)
                    {
                        EvlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        EvlaViaEntity.EntityName = "Customer";
                        EvlaViaEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(customer);
                        order.ERPEntities.Add(EvlaViaEntity);
                    }
                    if (shipTo != null)
                    {
                        EvlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        EvlaViaEntity.EntityName = "ShipTo";
                        EvlaViaEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(shipTo);
                        order.ERPEntities.Add(EvlaViaEntity);
                    }
                    if (shipVia != null)
                    {
                        EvlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        EvlaViaEntity.EntityName = "ShipVia";
                        EvlaViaEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(shipVia);
                        order.ERPEntities.Add(EvlaViaEntity);
                    }
                    if (udOrd != null)
                    {
                        EvlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        EvlaViaEntity.EntityName = "OrderHed_UD";
                        EvlaViaEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(udOrd);
                        order.ERPEntities.Add(EvlaViaEntity);
                    }
                    if (udCustomer != null)
                    {
                        EvlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        EvlaViaEntity.EntityName = "Customer_UD";
                        EvlaViaEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(udCustomer);
                        order.ERPEntities.Add(EvlaViaEntity);
                    }
                    if (udShipTo != null)
                    {
                        EvlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        EvlaViaEntity.EntityName = "ShipTo_UD";
                        EvlaViaEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(udShipTo);
                        order.ERPEntities.Add(EvlaViaEntity);
                    }
                    if (udShipVia != null)
                    {
                        EvlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        EvlaViaEntity.EntityName = "ShipVia_UD";
                        EvlaViaEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(udShipVia);
                        order.ERPEntities.Add(EvlaViaEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "LoadERPEntitiesByOrderId");
            }
        }
    }
}
