/*
 * Builds the list of ERP entities the program offers. Each entity is a named dynamic object with
 * one placeholder property per source column. GetAllEntities first adds fixed web-service entities
 * from typed dataset tables when the license runs in web-service mode. If a SQL Server source is
 * enabled and its connection works, it then reads one row from each of nine ERP tables in a single
 * batch, renames the results and turns each into an entity. Optional user-defined tables are
 * probed by name and added through AddUserDefinedEntity, and all SQL runs through the one shared
 * SqlClientHelper field.
 */
using static EvlaVia.Configuration.Config;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using EvlaVia.Common.Enums;
using EvlaVia.Brironix.Datasets;

namespace EvlaVia.Brironix.Library
{
    public class BrironixObjectGetter
    {
        /// <summary>
        /// Created with each instance from the configured connection string; every query and table
        /// check in this class goes through it.
        /// </summary>
        SqlClientHelper sqlClientHelper = new SqlClientHelper(ERP.Brironix.GetADONetConnectionString());

        /// <summary>
        /// dbOwner is prefixed to table names inside SQL text, while tableSchema is the bare schema
        /// passed to existence checks, so both must name the same schema.
        /// </summary>
        private string dbOwner = "[ERP].";
        private string tableSchema = "ERP";

        public List<EvlaViaEntity> GetAllEntities()
        {
            var lstERPObject = new List<EvlaViaEntity>();
            // An ordinal string comparison against the enum name, so the license value must match
            // "WebService" exactly, including case; these entities take their columns from typed
            // dataset tables and no rows are read.
            if (License.IntegrationMode == BrironixIntegrationMode.WebService.ToString())
            {
                AddWebServiceEntity("OrderInfo - WS", new FreightInfoRequestDataSet.OrderInfoDataTable(), ref lstERPObject, isDefaultDisplay: true);
                AddWebServiceEntity("PackInfo - WS", new FreightInfoRequestDataSet.PackInfoDataTable(), ref lstERPObject, isDefaultDisplay: true);
                AddWebServiceEntity("MasterPackInfo - WS", new FreightInfoRequestDataSet.MasterPackInfoDataTable(), ref lstERPObject, isDefaultDisplay: true);
                AddWebServiceEntity("COO - WS", new FreightInfoRequestDataSet.COODataTable(), ref lstERPObject, isDefaultDisplay: false);
                AddWebServiceEntity("OrderLine - WS", new FreightInfoRequestDataSet.OrderLineDataTable(), ref lstERPObject, isDefaultDisplay: false);
            }
            // With the SQL source turned off, only the web-service entities, or an empty list, are
            // returned.
            if (!ERP.Brironix.UseSQLServerDataSource)
            {
                return lstERPObject;
            }

            string query = "";

            // An unusable connection returns whatever was gathered so far instead of throwing.
            if (!sqlClientHelper.IsValidConnection())
            {
                return lstERPObject;
            }

            // "top 1" returns at most one row; only the column schema of each result is used.
            // OrderRel is queried twice: the second result becomes OrderRel_Header and the eighth
            // becomes OrderRel, so two entities share the same columns.
            query += "select top 1 * from " + dbOwner + "[OrderHed];" +
                     "select top 1 * from " + dbOwner + "[OrderRel];" +
                     "select top 1 * from " + dbOwner + "[ShipVia];" +
                     "select top 1 * from " + dbOwner + "[ShipTo];" +
                     "select top 1 * from " + dbOwner + "[Customer];" +
                     "select top 1 * from " + dbOwner + "[OrderDtl];" +
                     "select top 1 * from " + dbOwner + "[Part];" +
                     "select top 1 * from " + dbOwner + "[OrderRel];"+
                     "select top 1 * from " + dbOwner + "[ship_head];";
            var ds = sqlClientHelper.GetDataSet(query);
            // The renaming below indexes results 0 through 8 and expects them in the same order as
            // the statements in the batch.
            if (ds.Tables.Count == 0)
            {
                return lstERPObject;
            }

            // Names follow statement order, so adding or reordering a select in the query needs
            // the same change here and in GetERPEntities.
            ds.Tables[0].TableName = "OrderHed";
            ds.Tables[1].TableName = "OrderRel_Header";
            ds.Tables[2].TableName = "ShipVia";
            ds.Tables[3].TableName = "ShipTo";
            ds.Tables[4].TableName = "Customer";
            ds.Tables[5].TableName = "OrderDtl";
            ds.Tables[6].TableName = "Part";
            ds.Tables[7].TableName = "OrderRel";
            ds.Tables[8].TableName = "ShipHeader";
            lstERPObject.AddRange(GetERPEntities(ds));

            // The existence check uses the bare name plus schema, while the select uses the
            // dbOwner-prefixed name; only Part_UD is hidden by default.
            if (sqlClientHelper.IsTableExists("OrderHed_UD", tableSchema))
            {
                AddUserDefinedEntity(dbOwner + "OrderHed_UD", "OrderHed_UD", ref lstERPObject, isDefaultDisplay: true);
            }
            if (sqlClientHelper.IsTableExists("OrderRel_UD", tableSchema))
            {
                AddUserDefinedEntity(dbOwner + "OrderRel_UD", "OrderRel_UD", ref lstERPObject, isDefaultDisplay: true);
            }
            if (sqlClientHelper.IsTableExists("ShipVia_UD", tableSchema))
            {
                AddUserDefinedEntity(dbOwner + "ShipVia_UD", "ShipVia_UD", ref lstERPObject, isDefaultDisplay: true);
            }
            if (sqlClientHelper.IsTableExists("ShipTo_UD", tableSchema))
            {
                AddUserDefinedEntity(dbOwner + "ShipTo_UD", "ShipTo_UD", ref lstERPObject, isDefaultDisplay: true);
            }
            if (sqlClientHelper.IsTableExists("Customer_UD", tableSchema))
            {
                AddUserDefinedEntity(dbOwner + "Customer_UD", "Customer_UD", ref lstERPObject, isDefaultDisplay: true);
            }
            if (sqlClientHelper.IsTableExists("Part_UD", tableSchema))
            {
                AddUserDefinedEntity(dbOwner + "Part_UD", "Part_UD", ref lstERPObject, isDefaultDisplay: false);
            }
            return lstERPObject;
        }

        /// <summary>
        /// Turns the nine renamed tables into entities in index order; the first five are shown by
        /// default and the last four are not.
        /// </summary>
        private List<EvlaViaEntity> GetERPEntities(DataSet ds)
        {
            var lstERPObject = new List<EvlaViaEntity>();
            AddERPEntity(ds.Tables[0].TableName, ds.Tables[0], ref lstERPObject, isDefaultDisplay: true);
            AddERPEntity(ds.Tables[1].TableName, ds.Tables[1], ref lstERPObject, isDefaultDisplay: true);
            AddERPEntity(ds.Tables[2].TableName, ds.Tables[2], ref lstERPObject, isDefaultDisplay: true);
            AddERPEntity(ds.Tables[3].TableName, ds.Tables[3], ref lstERPObject, isDefaultDisplay: true);
            AddERPEntity(ds.Tables[4].TableName, ds.Tables[4], ref lstERPObject, isDefaultDisplay: true);
            AddERPEntity(ds.Tables[5].TableName, ds.Tables[5], ref lstERPObject, isDefaultDisplay: false);
            AddERPEntity(ds.Tables[6].TableName, ds.Tables[6], ref lstERPObject, isDefaultDisplay: false);
            AddERPEntity(ds.Tables[7].TableName, ds.Tables[7], ref lstERPObject,isDefaultDisplay:false);
            AddERPEntity(ds.Tables[8].TableName, ds.Tables[8], ref lstERPObject, isDefaultDisplay: false);
            return lstERPObject;
        }

        /// <summary>
        /// Both builders pass ERP to the constructor; this one, unlike AddERPEntity, does not set
        /// EntityType again afterwards.
        /// </summary>
        private void AddWebServiceEntity(string entityName, DataTable dt, ref List<EvlaViaEntity> lstEntity, bool isDefaultDisplay = true)
        {
            var evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            evlaViaEntity.EntityName = entityName;
            // Expando is filled by column name through its indexer in CreateProperties.
            dynamic eo = new Expando();
            CreateProperties(eo, dt);
            evlaViaEntity.EntityObject = eo;
            evlaViaEntity.IsDefaultDisplay = isDefaultDisplay;
            lstEntity.Add(evlaViaEntity);
        }

        private void AddERPEntity(string entityName, DataTable dt, ref List<EvlaViaEntity> lstEntity, bool isDefaultDisplay = true)
        {
            var evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            evlaViaEntity.EntityName = entityName;
            dynamic eo = new Expando();
            CreateProperties(eo, dt);
            evlaViaEntity.EntityObject = eo;
            evlaViaEntity.EntityType = EvlaViaEntityType.ERP;
            evlaViaEntity.IsDefaultDisplay = isDefaultDisplay;
            lstEntity.Add(evlaViaEntity);
        }

        /// <summary>
        /// EntityObject is the schema-qualified table text put into SQL and EntityName is the
        /// display name. Any exception in the body is logged and the entity is skipped, so callers
        /// cannot rely on every existing table appearing.
        /// </summary>
        private void AddUserDefinedEntity(string EntityObject, string EntityName, ref List<EvlaViaEntity> lstERPObject,
            bool isDefaultDisplay = true)
        {
            try
            {
                string query = "select top 1 * from " + EntityObject + ";";
                var dt = sqlClientHelper.GetDataTable(query);
                dt.TableName = EntityName;
                // Dropped before properties are built, so these columns never become entity
                // properties.
                var lstUnusedColumns = new List<string>()
                {
                    "UD_SysRevID", "ForeignSysRowID"
                };
                RemoveColumns(dt, lstUnusedColumns);
                var lstEvlaViaEntity = new List<EvlaViaEntity>();
                AddERPEntity(EntityName, dt, ref lstEvlaViaEntity, isDefaultDisplay);
                // Built in a separate list and appended only as the last step, so a failure
                // earlier in the block leaves lstERPObject unchanged.
                lstERPObject.AddRange(lstEvlaViaEntity);
            }
            catch (Exception e)
            {
                LogHelper.LogMessage(EntityObject + " is not available in the ERP database" + e.Message, "",
                    "AddUserDefinedEntity");
            }
        }

        /// <summary>
        /// Names not present in the table are skipped, so absent or repeated entries never throw.
        /// </summary>
        private void RemoveColumns(DataTable dt, List<string> lstColumnsToRemove)
        {
            foreach (var columnName in lstColumnsToRemove)
            {
                if (dt.Columns.Contains(columnName))
                {
                    dt.Columns.Remove(columnName);
                }
            }
        }

        /// <summary>
        /// Adds one property per column with a sample value chosen by the column's type. DateTime
        /// gets the current time, Decimal gets zero, Double, Int32 and Int64 get their maximum
        /// values, and Boolean gets true. Any other type, such as String, Int16 or Guid, gets an
        /// empty string. For example, an Int32 column "OrderNum" becomes obj["OrderNum"] =
        /// 2147483647. No row data is copied; the values only mark each column's type.
        /// </summary>
        private void CreateProperties(dynamic obj, DataTable dt)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                // An exact type match: a column whose type is none of the six listed falls through
                // to the string branch.
                if (dc.DataType == System.Type.GetType("System.DateTime"))
                {
                    obj[dc.ColumnName] = DateTime.Now;
                }
                else if (dc.DataType == System.Type.GetType("System.Decimal"))
                {
                    obj[dc.ColumnName] = decimal.Zero;
                }
                else if (dc.DataType == System.Type.GetType("System.Double"))
                {
                    obj[dc.ColumnName] = double.MaxValue;
                }
                else if (dc.DataType == System.Type.GetType("System.Boolean"))
                {
                    obj[dc.ColumnName] = true;
                }
                else if (dc.DataType == System.Type.GetType("System.Int32"))
                {
                    obj[dc.ColumnName] = int.MaxValue;
                }
                else if (dc.DataType == System.Type.GetType("System.Int64"))
                {
                    obj[dc.ColumnName] = long.MaxValue;
                }
                else
                {
                    obj[dc.ColumnName] = string.Empty;
                }
            }
        }
    }
}
