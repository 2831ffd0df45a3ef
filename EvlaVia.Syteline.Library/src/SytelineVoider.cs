/*
 * Removes the note records linked to Syteline orders and resets customer order freight, working
 * over the ids held in the shared orders list. For each id, a row pointer is resolved according to
 * the configured Syteline mode: transfer orders, service orders or customer orders, or, in Ship
 * mode, every customer order found for a shipment. Each row pointer is then passed to a batch of
 * SQL deletes that clears several Sku_BO tables and the matching tp_T_Level row.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Syteline.Library.Repository.CO;
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Syteline.Library.Repository.SRO;
using EvlaVia.Syteline.Library.Repository.TRO;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pack;

namespace EvlaVia.Syteline.Library
{
    public class SytelineVoider
    {
        private CustomerOrderRepositoryDapper customerOrderRepositoryDapper = new CustomerOrderRepositoryDapper();
        private ShipRequestRepository shipRequestRepository = new ShipRequestRepository();
        /// <summary>
        /// Ids shared by the delete and freight loops. In Ship mode they are treated as shipment
        /// ids; otherwise they are treated as order ids.
        /// </summary>
        private List<string> orders = new List<string>();
        private PackDetailRepositoryDapper packDetailRepositoryDapper = new PackDetailRepositoryDapper();

        public void Void(string TrackingNumber)
        {
        }

        private void DeleteObjectNotes()
        {
            foreach (var order in orders)
            {
                // Ship mode can cover several customer orders per id, so it uses the shipment
                // lookup instead of GetRowPointer.
                if (Config.ERP.Syteline!.Mode == Common.Enums.SytelineConfigMode.PickPackShip &&
                    Config.ERP.Syteline!.PickPackShip == Common.Enums.SytelinePickPackShip.Ship)
                {
                    var PackDetailList = new List<object>();
                    var shipmentCos = packDetailRepositoryDapper.GetCoByShipmentId(order);
                    foreach (dynamic item in shipmentCos)
                    {
                        // RowPointer is read dynamically from each result row.
                        // DeleteObjectNotesRecord validates it, so a missing or non-Guid value is
                        // silently skipped.
                        DeleteObjectNotesRecord(item.RowPointer);
                    }
                }
                else
                {
                    var rowPointer = GetRowPointer(order);
                    // A failed lookup is logged and skipped, so one missing order does not stop
                    // the rest of the list.
                    if (!rowPointer.HasValue)
                    {
                        LogHelper.LogMessage("Voider failed, RowPointer didn't receive for order: " + order, "", "DeleteObjectNotes");
                        continue;
                    }
                    DeleteObjectNotesRecord(rowPointer.Value);
                }
                
            }
        }

        private Guid? GetRowPointer(string orderId)
        {
            Guid? rowPointer = null;
            dynamic order = null;
            // Returns null when the lookup for the active mode finds no order.
            if (Config.ERP.Syteline!.Mode == Common.Enums.SytelineConfigMode.KineticOrder)
            {
                TransferOrderRepositoryDapper transferOrderRepositoryDapper = new TransferOrderRepositoryDapper();
                order = transferOrderRepositoryDapper.GetTransferByOrderId(orderId);

            }
            else if (Config.ERP.Syteline!.Mode == Common.Enums.SytelineConfigMode.SRO)
            {
                ServiceOrderRepositoryDapper serviceOrderRepositoryDapper = new ServiceOrderRepositoryDapper();
                order = serviceOrderRepositoryDapper.GetSROByOrderId(orderId);

            }
            else
            {
                var soNum = string.Empty;
                if (Config.ERP.Syteline.Mode == Common.Enums.SytelineConfigMode.PickPackShip &&
                    Config.ERP.Syteline.PickPackShip == Common.Enums.SytelinePickPackShip.Pick)
                {
                    // In Pick mode the id is split on hyphens and the second part is used, so
                    // "A-1001-2" looks up "1001". An id with no hyphen throws here.
                    soNum = orderId.Split('-')[1];
                }
                else
                {
                    soNum = orderId;
                }
                CustomerOrderRepositoryDapper customerOrderRepositoryDapper = new CustomerOrderRepositoryDapper();
                order = customerOrderRepositoryDapper.GetCOByOrderId(soNum);

            }
            if (order != null)
            {
                rowPointer = order.RowPointer;
            }
            return rowPointer;
        }

        private void DeleteObjectNotesRecord(object rowPointer)
        {
            var sqlConnection = Config.ERP.Syteline!.GetADONetConnectionString();
            var sqlHelper = new SqlClientHelper(sqlConnection);
            // Parsing first means only a formatted Guid is interpolated into the SQL below.
            if (rowPointer == null || !Guid.TryParse(rowPointer.ToString(), out var rowPointerId))
            {
                return;
            }
            // The deletes run in this order because the first four subqueries find
            // Sku_BO_Rowpointer through the tp_T_Level row, so that row must be deleted last. If
            // several tp_T_Level rows match, top 1 picks one of them.
            var query = @$" delete from Sku_BO_Dimensions where Sku_BO_Dim_rowPointer = (select top 1 Sku_BO_Rowpointer from tp_T_Level where T_Level_rowPointer = '{rowPointerId}') ;  
                delete from Sku_BO_XRef where Sku_BO_Xref_rowPointer = (select top 1 Sku_BO_Rowpointer from tp_T_Level where T_Level_rowPointer = '{rowPointerId}') ;  
                delete from Sku_BO_Description where Sku_BO_Desc_rowPointer = (select top 1 Sku_BO_Rowpointer from tp_T_Level where T_Level_rowPointer = '{rowPointerId}');  
                delete from Sku_BOs where Sku_BOs_rowPointer = (select top 1 Sku_BO_Rowpointer from tp_T_Level where T_Level_rowPointer = '{rowPointerId}');  
                delete from tp_T_Level where T_Level_rowPointer = '{rowPointerId}';";
            sqlHelper.ExecuteNonQuery(query);
        }

        private void UpdateFreight()
        {
            foreach (var order in orders)
            {
                // Passes zero for both numeric arguments and null for the last one, for every id
                // in the list.
                customerOrderRepositoryDapper.UpdateFreight(order, 0, 0, null);
            }
        }
    }
}
