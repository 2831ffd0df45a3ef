/*
 * Builds a list of ERP entity descriptors, one for each Syteline table, and gives each one a
 * dynamic object whose properties mirror that table's columns. GetAllEntities checks the
 * connection, sends one batched query that fetches at most one row from each table, and renames
 * the returned tables by their position. It then passes the DataSet to GetSytelineEntities, which
 * calls AddSytelineEntity once per table; AddSytelineEntity uses CreateProperties to fill the
 * object with a placeholder value for each column type. The configured Syteline version picks the
 * table list: version Nine uses _mst-suffixed names and adds two fs_sro tables. The version also
 * decides which positions are read, so the query text, the renaming block and the entity list must
 * stay in step.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvlaVia.Syteline.Library.API
{
    public class StylineCloudObjectGetter
    {
        /// <summary>
        /// Created when the class is instantiated, so the connection string is read once per
        /// instance and shared by every call.
        /// </summary>
        SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Syteline.GetADONetConnectionString());

        /// <summary>
        /// Returns an empty list when the connection is not valid or the query returns no tables;
        /// otherwise it returns one entity per queried table, which is 14 for version Nine and 12
        /// otherwise.
        /// </summary>
        public List<EvlaViaEntity> GetAllEntities()
        {
            List<EvlaViaEntity> lstAllSytelineEntities = new List<EvlaViaEntity>();

            string sqlAllTables = string.Empty;
            if (sqlClientHelper.IsValidConnection() == false)
            {
                return lstAllSytelineEntities;
            }
            // In version Nine, fs_sro_mst and fs_sro_line_mst sit at positions 6 and 7, so every
            // table from whse onward is two positions later than in the other branch.
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                sqlAllTables = $@"select top 1 * from custaddr_mst;select top 1 * from customer_mst;" +
                                "select top 1 * from co_mst;" +
                                "select top 1 * from co_ship_mst;" +
                                "select top 1 * from coitem_mst;" +
                                "select top 1 * from item_mst;" +
                                "select top 1 * from fs_sro_mst;" +
                                "select top 1 * from fs_sro_line_mst;" +
                                "select top 1 * from whse_mst;" +
                                "select top 1 * from transfer_mst;" +
                                "select top 1 * from trnitem_mst;" +
                                "select top 1 * from shipto_mst;" +
                                "select top 1 * from shipcode_mst;" +
                                "select top 1 * from shipment_mst;";
            }
            else
            {
                sqlAllTables = $@"select top 1 * from custaddr;select top 1 * from customer;" +
                                "select top 1 * from co;" +
                                "select top 1 * from co_ship;" +
                                "select top 1 * from coitem;" +
                                "select top 1 * from item;" +
                                "select top 1 * from whse;" +
                                "select top 1 * from transfer;" +
                                "select top 1 * from trnitem;" +
                                "select top 1 * from shipto;" +
                                "select top 1 * from shipcode;" +
                                "select top 1 * from shipment;";
            }
            // Each select in the batch becomes one DataTable, in statement order; later code uses
            // only the column schema and never reads the fetched row.
            DataSet ds = sqlClientHelper.GetDataSet(sqlAllTables);
            if (ds.Tables.Count == 0)
            {
                return lstAllSytelineEntities;
            }
            // The tables come back with generic names, so each one is renamed by its position in
            // the query above; these names become the entity names, so moving a select without
            // moving its line here mislabels entities.
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                ds.Tables[0].TableName = "custaddr_mst";
                ds.Tables[1].TableName = "customer_mst";
                ds.Tables[2].TableName = "co_mst";
                ds.Tables[3].TableName = "co_ship_mst";
                ds.Tables[4].TableName = "coitem_mst";
                ds.Tables[5].TableName = "item_mst";
                ds.Tables[6].TableName = "fs_sro_mst";
                ds.Tables[7].TableName = "fs_sro_line_mst";
                ds.Tables[8].TableName = "whse_mst";
                ds.Tables[9].TableName = "transfer_mst";
                ds.Tables[10].TableName = "trnitem_mst";
                ds.Tables[11].TableName = "shipto_mst";
                ds.Tables[12].TableName = "shipcode_mst";
                ds.Tables[13].TableName = "shipment_mst";
            }
            else
            {
                ds.Tables[0].TableName = "custaddr";
                ds.Tables[1].TableName = "customer";
                ds.Tables[2].TableName = "co";
                ds.Tables[3].TableName = "co_ship";
                ds.Tables[4].TableName = "coitem";
                ds.Tables[5].TableName = "item";
                ds.Tables[6].TableName = "whse";
                ds.Tables[7].TableName = "transfer";
                ds.Tables[8].TableName = "trnitem";
                ds.Tables[9].TableName = "shipto";
                ds.Tables[10].TableName = "shipcode";
                ds.Tables[11].TableName = "shipment";
            }
            lstAllSytelineEntities.AddRange(GetSytelineEntities(ds));
            return lstAllSytelineEntities;
        }

        /// <summary>
        /// Entity order and the default-display flag are fixed per position. For version Nine the
        /// order is positions 0–7, then 9 (transfer_mst), 8 (whse_mst) and 10–13; otherwise it is
        /// 0–7, then 9 (shipto), 8 (trnitem), 10 and 11.
        /// </summary>
        private List<EvlaViaEntity> GetSytelineEntities(DataSet ds)
        {
            List<EvlaViaEntity> lstAllSytelineEntities = new List<EvlaViaEntity>();
            AddSytelineEntity(ds.Tables[0].TableName, ds.Tables[0], ref lstAllSytelineEntities);
            AddSytelineEntity(ds.Tables[1].TableName, ds.Tables[1], ref lstAllSytelineEntities);
            AddSytelineEntity(ds.Tables[2].TableName, ds.Tables[2], ref lstAllSytelineEntities);
            AddSytelineEntity(ds.Tables[3].TableName, ds.Tables[3], ref lstAllSytelineEntities);
            AddSytelineEntity(ds.Tables[4].TableName, ds.Tables[4], ref lstAllSytelineEntities);
            // Position 5 is item in both versions and is added with its display flag off.
            AddSytelineEntity(ds.Tables[5].TableName, ds.Tables[5], ref lstAllSytelineEntities, false);
            AddSytelineEntity(ds.Tables[6].TableName, ds.Tables[6], ref lstAllSytelineEntities);
            AddSytelineEntity(ds.Tables[7].TableName, ds.Tables[7], ref lstAllSytelineEntities);
            AddSytelineEntity(ds.Tables[9].TableName, ds.Tables[9], ref lstAllSytelineEntities);
            // Positions 8 and 10 hold different tables per version: trnitem is at 10 in version
            // Nine and at 8 otherwise. In each branch the trnitem position is the one added with
            // display off, while whse_mst or shipcode keeps the default.
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                AddSytelineEntity(ds.Tables[8].TableName, ds.Tables[8], ref lstAllSytelineEntities);
                AddSytelineEntity(ds.Tables[10].TableName, ds.Tables[10], ref lstAllSytelineEntities, false);
            }
            else
            {
                AddSytelineEntity(ds.Tables[8].TableName, ds.Tables[8], ref lstAllSytelineEntities, false);
                AddSytelineEntity(ds.Tables[10].TableName, ds.Tables[10], ref lstAllSytelineEntities);
            }
            AddSytelineEntity(ds.Tables[11].TableName, ds.Tables[11], ref lstAllSytelineEntities);
            // Positions 12 and 13 exist only in the fourteen-table result that version Nine
            // produces.
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                AddSytelineEntity(ds.Tables[12].TableName, ds.Tables[12], ref lstAllSytelineEntities);
                AddSytelineEntity(ds.Tables[13].TableName, ds.Tables[13], ref lstAllSytelineEntities);
            }
            return lstAllSytelineEntities;
        }

        /// <summary>
        /// Wraps one table as an ERP entity named after the table and appends it to the caller's
        /// list. The list is passed by ref, but the method only adds to it, so the caller's list
        /// grows in place.
        /// </summary>
        private void AddSytelineEntity(string entityName, DataTable dt, ref List<EvlaViaEntity> lstEntity, bool isDefaultDisplay = true)
        {
            EvlaViaEntity entityTran = new EvlaViaEntity(EvlaViaEntityType.ERP);
            entityTran.EntityName = entityName;
            dynamic docTransferObj = new Expando();
            this.CreateProperties(docTransferObj, dt);
            entityTran.EntityObject = docTransferObj;
            entityTran.EntityType = EvlaViaEntityType.ERP;
            // The flag is true unless the caller passes false; only the item and trnitem calls in
            // GetSytelineEntities do that.
            entityTran.IsDefaultDisplay = isDefaultDisplay;
            lstEntity.Add(entityTran);
        }

        /// <summary>
        /// Adds one property per column, keyed by the column name. Each value is a sample chosen
        /// from the column's .NET type, not from the row data; for example, an int column gets
        /// int.MaxValue and a decimal column gets 0.
        /// </summary>
        private void CreateProperties(dynamic obj, DataTable dt)
        {
            foreach (DataColumn item in dt.Columns)
            {
                if (item.DataType == typeof(DateTime))
                {
                    // DateTime.Now is read separately for each column, so two date columns in one
                    // table can get slightly different values.
                    obj[item.ColumnName] = DateTime.Now;
                }
                else if (item.DataType == typeof(decimal))
                {
                    obj[item.ColumnName] = decimal.Zero;
                }
                else if (item.DataType == typeof(double))
                {
                    obj[item.ColumnName] = double.MaxValue;
                }
                else if (item.DataType == typeof(bool))
                {
                    obj[item.ColumnName] = true;
                }
                else if (item.DataType == typeof(int))
                {
                    obj[item.ColumnName] = int.MaxValue;
                }
                else if (item.DataType == typeof(long))
                {
                    obj[item.ColumnName] = long.MaxValue;
                }
                else
                {
                    // Any column type not matched above, such as string, Guid, byte[] or short,
                    // gets an empty string.
                    obj[item.ColumnName] = string.Empty;
                }
            }
        }
    }
}
