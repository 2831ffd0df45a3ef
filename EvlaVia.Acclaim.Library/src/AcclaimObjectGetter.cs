/*
 * Builds one template entity per Acclaim table by reading each table's columns over ODBC and
 * turning every column into a placeholder property on a dynamic object. GetAllEntities runs ten
 * queries in a fixed order and names the resulting tables by position. It then hands the DataSet
 * to GetAcclaimEntities, which wraps each table through AddAcclaimEntity and CreateProperties. The
 * query order, the naming indices and the indices in GetAcclaimEntities must stay aligned.
 */
using EvlaVia.Configuration;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;
using System.Data;
using EvlaVia.Helpers.AdoDotNet;

namespace EvlaVia.Acclaim.Library
{
    public class AcclaimObjectGetter
    {
        /// <summary>
        /// The connection string is read from configuration when the instance is created, and every
        /// call on this instance shares this one helper.
        /// </summary>
        OdbcClientHelper odbcClient = new OdbcClientHelper(Config.ERP.Acclaim.GetADONetConnectionString());

        public List<EvlaViaEntity> GetAllEntities()
        {
            List<EvlaViaEntity> allEntities = new List<EvlaViaEntity>();
            DataSet ds = new DataSet(); ;
           // Without a usable connection the method returns an empty list instead of throwing.
           if (!odbcClient.IsValidConnection())
            {
                return allEntities;
            }
            // These results serve only as schemas: CreateProperties reads dt.Columns and never
            // dt.Rows.
            ds.Tables.Add(odbcClient.GetDataTable("select * from EVMETEC.customer where FRECNO = -1"));
            ds.Tables.Add(odbcClient.GetDataTable("select * from EVMETEC.custship where FRECNO = -1"));
            ds.Tables.Add(odbcClient.GetDataTable("select * from EVMETEC.cust_aux where FRECNO = -1"));
            ds.Tables.Add(odbcClient.GetDataTable("select * from EVMETEC.item where FRECNO = -1"));
            ds.Tables.Add(odbcClient.GetDataTable("select * from EVMETEC.order where FRECNO = -1"));
            ds.Tables.Add(odbcClient.GetDataTable("select * from EVMETEC.ord_2 where FRECNO = -1"));
            ds.Tables.Add(odbcClient.GetDataTable("select * from EVMETEC.ord_aux where FRECNO = -1"));
            ds.Tables.Add(odbcClient.GetDataTable("select * from EVMETEC.ord_line where FRECNO = -1"));
            ds.Tables.Add(odbcClient.GetDataTable("select * from EVMETEC.ord_desc where FRECNO = -1"));
            ds.Tables.Add(odbcClient.GetDataTable("select * from EVMETEC.shp_con where FRECNO = -1"));

            if (ds.Tables.Count == 0)
            {
                return allEntities;
            }

            // Tables are named by position, so index 0 must be the customer query, index 4 the
            // order query and so on; reordering the queries above without changing these lines
            // mislabels the entities.
            ds.Tables[0].TableName = "customer";
            ds.Tables[1].TableName = "custship";
            ds.Tables[2].TableName = "cust_aux";
            ds.Tables[3].TableName = "item";
            ds.Tables[4].TableName = "order";
            ds.Tables[5].TableName = "ord_2";
            ds.Tables[6].TableName = "ord_aux";
            ds.Tables[7].TableName = "ord_line";
            ds.Tables[8].TableName = "ord_desc";
            ds.Tables[9].TableName = "shp_con";

            allEntities.AddRange(GetAcclaimEntities(ds));
            return allEntities;
        }

        #region Private Methods
        /// <summary>
        /// Produces entities in table order; item, ord_line and ord_desc get isDefaultDisplay
        /// false, and the other seven keep the default true.
        /// </summary>
        private List<EvlaViaEntity> GetAcclaimEntities(DataSet ds)
        {
            List<EvlaViaEntity> lstEntity = new List<EvlaViaEntity>();
            AddAcclaimEntity(ds.Tables[0].TableName, ds.Tables[0], ref lstEntity);
            AddAcclaimEntity(ds.Tables[1].TableName, ds.Tables[1], ref lstEntity);
            AddAcclaimEntity(ds.Tables[2].TableName, ds.Tables[2], ref lstEntity);
            AddAcclaimEntity(ds.Tables[3].TableName, ds.Tables[3], ref lstEntity,false);
            AddAcclaimEntity(ds.Tables[4].TableName, ds.Tables[4], ref lstEntity);
            AddAcclaimEntity(ds.Tables[5].TableName, ds.Tables[5], ref lstEntity);
            AddAcclaimEntity(ds.Tables[6].TableName, ds.Tables[6], ref lstEntity);
            AddAcclaimEntity(ds.Tables[7].TableName, ds.Tables[7], ref lstEntity, false);
            AddAcclaimEntity(ds.Tables[8].TableName, ds.Tables[8], ref lstEntity, false);
            AddAcclaimEntity(ds.Tables[9].TableName, ds.Tables[9], ref lstEntity);
            return lstEntity;
        }

        /// <summary>
        /// Wraps one table as an ERP entity whose EntityObject is an Expando with one property per
        /// column, then appends it to the caller's list.
        /// </summary>
        private void AddAcclaimEntity(string entityName, DataTable dt, ref List<EvlaViaEntity> lstEntity, bool isDefaultDisplay = true)
        {
            EvlaViaEntity evlaViaEntity = new EvlaViaEntity(Common.Enums.EvlaViaEntityType.ERP);
            evlaViaEntity.EntityName = entityName;
            dynamic entity = new Expando();

            CreateProperties(entity, dt);

            evlaViaEntity.EntityObject = entity;
            evlaViaEntity.EntityType = Common.Enums.EvlaViaEntityType.ERP;
            evlaViaEntity.IsDefaultDisplay = isDefaultDisplay;
            lstEntity.Add(evlaViaEntity);
        }

        /// <summary>
        /// Gives each column a sample value chosen by its data type: the current time for DateTime,
        /// 0 for decimal, the type's maximum for double, Int32 and Int64, true for Boolean, and an
        /// empty string for every other type, so an Int16 or byte column becomes "".
        /// </summary>
        private void CreateProperties(dynamic obj, DataTable dt)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.DataType == typeof(System.DateTime))
                    obj[dc.ColumnName] = System.DateTime.Now;
                else if (dc.DataType == typeof(System.Decimal))
                    obj[dc.ColumnName] = 0m;
                else if (dc.DataType == typeof(System.Double))
                    obj[dc.ColumnName] = double.MaxValue;
                else if (dc.DataType == typeof(System.Boolean))
                    obj[dc.ColumnName] = true;
                else if (dc.DataType == typeof(System.Int32))
                    obj[dc.ColumnName] = int.MaxValue;
                else if (dc.DataType == typeof(System.Int64))
                    obj[dc.ColumnName] = long.MaxValue;
                else
                    obj[dc.ColumnName] = string.Empty;
            }
        }
        #endregion
    }
}
