/*
 * Builds a list of ERP entity descriptions for the Prinetra database, each an EvlaViaEntity
 * holding a dynamic object whose properties mirror one table's columns. GetAllEntities runs one
 * batch of top-1 queries, names the resulting tables and turns each into an entity through
 * AddERPEntity and CreateProperties. It then appends whichever user-defined tables exist. Property
 * values are placeholders chosen by column type and never data read from the rows.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using System.Collections.Generic;
using System.Data;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;

namespace EvlaVia.Prinetra.Library
{
    public class PrinetraObjectGetter
    {
        /// <summary>
        /// Created with each instance from the configured ADO.NET connection string, and every
        /// query in this class goes through it.
        /// </summary>
        SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Prinetra.GetADONetConnectionString());

        public List<EvlaViaEntity> GetAllEntities()
        {
            List<EvlaViaEntity> lstPrinetraObject = new List<EvlaViaEntity>();
            string query = "";
            // An unreachable database yields an empty list rather than an exception.
            if (!sqlClientHelper.IsValidConnection())
            {
                return lstPrinetraObject;
            }
            // Eight result sets come back in one round trip, and their order here fixes the index
            // each table is named by below.
            query = "select top 1 * from oe_hdr;"
                    + "select top 1 * from oe_pick_ticket;"
                            + "select top 1 * from customer;"
                                + "select top 1 * from contacts;"
                                    + "select top 1 * from inv_mast;"
                                        + "select top 1 * from inv_mast_trade;"
                                            + "select top 1 * from [address];"
                                                + "select top 1 * from transfer_hdr;";

            var dataSet = sqlClientHelper.GetDataSet(query);
            // Only a result with no tables at all returns early, after which tables 0 to 6 are
            // named without further count checks.
            if (dataSet.Tables.Count == 0)
            {
                return lstPrinetraObject;
            }

            dataSet.Tables[0].TableName = "OrderHeader";
            dataSet.Tables[1].TableName = "PickTicket";
            dataSet.Tables[2].TableName = "Customer";
            dataSet.Tables[3].TableName = "Contact";
            dataSet.Tables[4].TableName = "InvMaster";
            dataSet.Tables[5].TableName = "InvMasterTrade";
            dataSet.Tables[6].TableName = "Address";
            // transfer_hdr is the only base table treated as optional, named and added only when
            // an eighth result set came back.
            if (dataSet.Tables.Count > 7)
            {
                dataSet.Tables[7].TableName = "transfer";
            }
            lstPrinetraObject.AddRange(GetPrinetraEntities(dataSet));


            // Each user-defined table is added only if it exists. oe_line_ud and inv_mast_ud are
            // added with IsDefaultDisplay false.
            if (sqlClientHelper.IsTableExists("oe_hdr_ud"))
            {
                AddUserDefinedEntity("oe_hdr_ud", "oe_hdr_ud", ref lstPrinetraObject);
            }
            if (sqlClientHelper.IsTableExists("ship_to_ud"))
            {
                AddUserDefinedEntity("ship_to_ud", "ship_to_ud", ref lstPrinetraObject);
            }
            if (sqlClientHelper.IsTableExists("customer_ud"))
            {
                AddUserDefinedEntity("customer_ud", "customer_ud", ref lstPrinetraObject);
            }
            if (sqlClientHelper.IsTableExists("contact_ud"))
            {
                AddUserDefinedEntity("contact_ud", "contact_ud", ref lstPrinetraObject);
            }
            if (sqlClientHelper.IsTableExists("oe_line_ud"))
            {
                AddUserDefinedEntity("oe_line_ud", "oe_line_ud", ref lstPrinetraObject, false);
            }
            if (sqlClientHelper.IsTableExists("inv_mast_ud"))
            {
                AddUserDefinedEntity("inv_mast_ud", "inv_mast_ud", ref lstPrinetraObject, false);
            }
             
            return lstPrinetraObject;
        }

        //SH-3728: to get other user defined entities other than listed at present time
        private void AddUserDefinedEntity(string EntityObject, string EntityName, 
            ref List<EvlaViaEntity> lstPrinetraObject, 
            bool isDefaultDisplay = true)
        {
            // A failure reading one user-defined table is logged and swallowed, so the base
            // entities and any other user-defined tables stay in the list.
            try
            {
                // The name is bracketed and any closing bracket doubled, so a name such as a]b
                // becomes [a]]b] and stays one identifier.
                string sqlQuery = "select top 1 * from [" + EntityObject.Replace("]", "]]") + "];";
                var dataTable = sqlClientHelper.GetDataTable(sqlQuery);

                dataTable.TableName = EntityName;
                var lstEntity = new List<EvlaViaEntity>();
                // The entity goes into a local list and joins the caller's list only after
                // AddERPEntity returns.
                AddERPEntity(EntityName, dataTable, ref lstEntity, isDefaultDisplay);

                lstPrinetraObject.AddRange(lstEntity);
            }
            catch(System.Exception ex)
            {
                LogHelper.LogMessage(EntityObject + " is not available in the database" + ex.Message, "", nameof(AddUserDefinedEntity));
            }
        }

        /// <summary>
        /// Turns the named tables into entities in fixed index order. InvMaster and InvMasterTrade
        /// are the ones marked as not shown by default.
        /// </summary>
        List<EvlaViaEntity> GetPrinetraEntities(DataSet ds)
        {
            List<EvlaViaEntity> lstPrinetraObject = new List<EvlaViaEntity>();
            
            AddERPEntity(ds.Tables[0].TableName, ds.Tables[0], ref lstPrinetraObject);
            AddERPEntity(ds.Tables[1].TableName, ds.Tables[1], ref lstPrinetraObject);
            AddERPEntity(ds.Tables[2].TableName, ds.Tables[2], ref lstPrinetraObject);
            AddERPEntity(ds.Tables[3].TableName, ds.Tables[3], ref lstPrinetraObject);
            AddERPEntity(ds.Tables[4].TableName, ds.Tables[4], ref lstPrinetraObject, false);
            AddERPEntity(ds.Tables[5].TableName, ds.Tables[5], ref lstPrinetraObject, false);
            AddERPEntity(ds.Tables[6].TableName, ds.Tables[6], ref lstPrinetraObject);
            if(ds.Tables.Count > 7)
            {
                AddERPEntity(ds.Tables[7].TableName, ds.Tables[7], ref lstPrinetraObject);
            }

            return lstPrinetraObject;
        }

        /// <summary>
        /// Wraps one table as an ERP entity made of its name, a dynamic Expando built from the
        /// table's columns, and the display flag.
        /// </summary>
        private void AddERPEntity(string entityName, DataTable dt, ref List<EvlaViaEntity> lstEntity, bool isDefaultDisplay = true)
        {
            EvlaViaEntity lstEach = new EvlaViaEntity(EvlaViaEntityType.ERP);
            lstEach.EntityName = entityName;
            dynamic eo = new Expando();
            CreateProperties(eo, dt);
            lstEach.EntityObject = eo;
            lstEach.EntityType = EvlaViaEntityType.ERP;
            lstEach.IsDefaultDisplay = isDefaultDisplay;
            lstEntity.Add(lstEach);
        }

        #region Dynamic Expandable Obj
        /// <summary>
        /// Sets one property per column, keyed by column name, to a placeholder chosen by the
        /// column's .NET type. DateTime gets the current time, decimal gets zero, and double, int
        /// and long get their MaxValue. bool gets true, and any other type gets an empty string.
        /// </summary>
        private void CreateProperties(dynamic obj, DataTable dt)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.DataType == typeof(System.DateTime))
                {
                    // DateTime.Now is read once per column, so two date columns may hold slightly
                    // different times.
                    obj[dc.ColumnName] = System.DateTime.Now;
                }
                else if (dc.DataType == typeof(decimal))
                {
                    obj[dc.ColumnName] = new decimal();
                }
                else if (dc.DataType == typeof(double))
                {
                    obj[dc.ColumnName] = double.MaxValue;
                }
                else if (dc.DataType == typeof(bool))
                {
                    obj[dc.ColumnName] = true;
                }
                else if (dc.DataType == typeof(int))
                {
                    obj[dc.ColumnName] = int.MaxValue;
                }
                else if (dc.DataType == typeof(long))
                {
                    obj[dc.ColumnName] = long.MaxValue;
                }
                else
                {
                    obj[dc.ColumnName] = "";
                }
            }
        }

        #endregion

    }
}
