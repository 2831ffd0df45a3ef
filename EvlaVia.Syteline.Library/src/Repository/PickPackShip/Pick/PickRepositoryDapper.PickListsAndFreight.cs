using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using Dapper;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Syteline.Library.Helpers;
using EvlaVia.Common.Enums;
using EvlaVia.Syteline.Library.Models;

namespace EvlaVia.Syteline.Library.Repository.PickPackShip.Pick
{
    public partial class PickRepositoryDapper : OrderRepositoryDapper
    {
        private PickDetailRepositoryDapper pickDetailRepositoryDapper = new PickDetailRepositoryDapper();

        private int GetPickListId(string orderId)
        {
            string[] items = orderId.Split('-');
            if (items.Length == 1)
                return 0;
            else
                return Convert.ToInt32(items[0]);
        }

        private string GetRefNum(string orderId)
        {
            string[] items = orderId.Split('-');
            if (items.Length < 2)
                return string.Empty;            
            else
                return items[1];
        }

        private string GetPickStatus(dynamic status)
        {
            if (status == null)
                return string.Empty;
            else
            {
                switch (status)
                {
                    case "A":
                        status = "Packed";
                        break;
                    case "O":
                        status = "Open";
                        break;
                    case "S":
                        status = "Shipped";
                        break;
                    case "P":
                        status = "Picked";
                        break;
                    default:
                        status = string.Empty;
                        break;
                }
                return (string)status;
            }
        }

        public List<dynamic> GetAllRefNumsByPickListId(int PickListId)
        {
            List<dynamic> Mstdetails = new List<dynamic>();

            string strSQL = "";

            var pickMst = GetPickListById(PickListId);

            //check if record found
            if (pickMst == null)
            {
                LogHelper.LogMessage("picklist record is not found for Pick: " + PickListId.ToString());
                return null;
            }

            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                strSQL = "Select DISTINCT ref_num from pick_list_ref_mst where pick_list_id = @pick_list_id";
            }
            else
            {
                strSQL = "Select DISTINCT ref_num from pick_list_ref where pick_list_id = @pick_list_id";
            }

            using (IDbConnection con = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                Mstdetails = con.Query<dynamic>(strSQL, new { pick_list_id = PickListId }).ToList();

                if (Mstdetails == null)
                {
                    LogHelper.LogMessage(string.Format("picklistRef records not found for Pick : {0}", PickListId));
                    return null;
                }
            }
            return Mstdetails;
        }

        public dynamic GetPickListById(int PickListId)
        {
            dynamic picklistDetails;
            string strSQL = "";

            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                strSQL = "Select * From pick_list_mst where pick_list_id = @pick_list_id";             
            }
            else
            {
                strSQL = "Select * From pick_list where pick_list_id = @pick_list_id";
            }

            using (IDbConnection con = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                picklistDetails = con.Query<dynamic>(strSQL, new { pick_list_id = PickListId }).FirstOrDefault();
            }
            return picklistDetails;
        }

        private void CalculateTotalInvoiceCharge(Order order)
        {
            order.OrdTotalInvoiceCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
        }

        private decimal CalcOrderWeight(Order order)
        {
            decimal weight = new decimal();
            foreach (OrderDetail orderDetail in order.OrderDetails)
            {
                weight += Convert.ToDecimal(orderDetail.ShipQty) * Convert.ToDecimal(orderDetail.ItemWeight);
            }
            return weight;
        }

        internal override void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, ShipResult shipResult = null)
        {
            var refNum = GetRefNum(orderId);
            UpdateFreightByRefNum(refNum, freightCost, freightCharge);
        }

        internal void UpdateFreightByRefNum(string refNum, decimal freightCost, decimal freightCharge)
        {
            var sytelineOrder = new SytelineOrder();
            sytelineOrder.freight = freightCharge;
            sytelineOrder.co_num = refNum;

            var tableVersion = SytelineHelper.GetSytelineTableVersion();
            var columnVersion = SytelineHelper.GetSytelineColumnVersion();

            using (var con = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new Database(con);
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(con);
                }
                db.Update(sytelineOrder, tableVersion, columnVersion);
            }
        }
    }
}
