/*
 * Loads SYSPRO "plus" custom-field rows for an order, customer, ship-to address or stock item and
 * wraps each as a dynamic ERP entity. For versions Seven and Eight, order-level lookups go to
 * AdmFormDataRepository and the stock lookup returns null. Other versions query the bracketed "+"
 * tables directly. The first row of each query becomes an Expando keyed by column name.
 * Order-level entities accumulate in a list held by the instance.
 */
using System;
using System.Collections.Generic;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers.Dynamic;
using System.Data;

namespace EvlaVia.Syspro.Library.Repository
{
    internal class PlusEntityRepository
    {
        /// <summary>
        /// The list is never cleared, so a second GetAll call on the same instance returns the
        /// earlier entities plus the new ones.
        /// </summary>
        List<EvlaViaEntity> lstPlusEntity = new List<EvlaViaEntity>();
        AdmFormDataRepository admFormDataRepository = new AdmFormDataRepository();
        SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Syspro.GetADONetConnectionString());
        internal List<EvlaViaEntity> GetAll(string orderId, string salesOrder, string customerId, string multiShipCode)
        {
            if (Config.ERP.Syspro.Version == SysproVersions.Seven || Config.ERP.Syspro.Version == SysproVersions.Eight)
            {
                return admFormDataRepository.GetAllPlusEntities(orderId, salesOrder, customerId, multiShipCode);
            }
            else
            {
                return GetPlusEntities(orderId, salesOrder, customerId, multiShipCode);
            }
        }
        internal EvlaViaEntity GetInvMasterPlus(string stockCode)
        {
            if (Config.ERP.Syspro.Version == SysproVersions.Seven || Config.ERP.Syspro.Version == SysproVersions.Eight)
            {
                return null;
            }
            // If the table is absent, no query runs and null is returned, as for versions Seven
            // and Eight.
            if (sqlClientHelper.IsTableExists("InvMaster+"))
            {
                // Single quotes are doubled, so a stock code like O'NEIL becomes O''NEIL inside
                // the SQL literal.
                var sql = "Select * from [InvMaster+] where StockCode='" + stockCode.Replace("'", "''") + "'";
                return GetPlusEntity("InvMasterPlus", sql);
            }
            return null;
        }
        List<EvlaViaEntity> GetPlusEntities(string orderId, string salesOrder, string customerId, string multiShipCode)
        {
            var sql = string.Empty;
            // Each table is queried only if it exists, so one call appends zero to four entities,
            // always in this order.
            if (sqlClientHelper.IsTableExists("CusSorMaster+"))
            {
                // With ?., a null argument concatenates as empty text, giving SalesOrder=''
                // instead of an exception.
                sql = "Select * from [CusSorMaster+] where SalesOrder='" + salesOrder?.Replace("'", "''") + "'";
                AddPlusEntity("SorMasterPlus", sql);
            }
            if (sqlClientHelper.IsTableExists("CusMdnMaster+"))
            {
                sql = "Select * from [CusMdnMaster+] where DispatchNote='" + orderId?.Replace("'", "''") + "'";
                AddPlusEntity("MdnMasterPlus", sql);
            }
            if (sqlClientHelper.IsTableExists("ArCustomer+"))
            {
                sql = "Select * from [ArCustomer+] where Customer='" + customerId?.Replace("'", "''") + "'";
                AddPlusEntity("ArCustomerPlus", sql);
            }
            if (sqlClientHelper.IsTableExists("ArMultAddress+"))
            {
                sql = "Select * from [ArMultAddress+] where Customer='" + customerId?.Replace("'", "''") + "' and AddrCode='" + multiShipCode?.Replace("'","''") + "'";
                AddPlusEntity("ArMultiAddressPlus", sql);
            }
            return lstPlusEntity;
        }
        void AddPlusEntity(string entityName, string sql)
        {
            lstPlusEntity.Add(GetPlusEntity(entityName, sql));
        }
        internal EvlaViaEntity GetPlusEntity(string entityName, string sql)
        {
            // An entity is returned even when no row matches; its Expando then has no properties.
            var plusEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            plusEntity.EntityName = entityName;
            dynamic dynamicEntity = new Expando();
            var dt = sqlClientHelper.GetDataTable(sql);
            CreateProperties(dt, dynamicEntity);
            plusEntity.EntityObject = dynamicEntity;
            return plusEntity;
        }
        void CreateProperties(DataTable dt, dynamic dynamicEntity)
        {
            if (dt == null)
                return;
            if (dt.Rows.Count < 1)
                return;
            // Only the first row is copied; any further matching rows are ignored.
            var dr = dt.Rows[0];
            foreach (System.Data.DataColumn column in dt.Columns)
            {
                dynamicEntity[column.ColumnName] = dr[column.ColumnName];
            }
        }
    }
}
