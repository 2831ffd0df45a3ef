using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Data;

namespace EvlaVia.Syteline.Library
{
    public class SytelineObjectGetter
    {
        #region Private Fields

        private SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Syteline.GetADONetConnectionString());

        #endregion


        #region Public Methods

        public List<EvlaViaEntity> GetAllEntities()
        {
            List<EvlaViaEntity> lstEntity = new List<EvlaViaEntity>();

            var formula = string.Empty;
            if (!sqlClientHelper.IsValidConnection())
            {
                return lstEntity;
            }
            if (Config.ERP.Syteline.Version == Common.Enums.SytelineVersions.Eight_Three)
                formula = "select top 1 * from custaddr_mst;" +
                    "select top 1 * from customer_mst;" +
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
            else
                formula = "select top 1 * from custaddr;" +
                    "select top 1 * from customer;" +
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

            DataSet ds = sqlClientHelper.GetDataSet(formula);

            if (ds.Tables.Count == 0)
            {
                return lstEntity;
            }

            if (Config.ERP.Syteline.Version == Common.Enums.SytelineVersions.Eight_Three)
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
            lstEntity.AddRange(GetSytelineEntities(ds));

            return lstEntity;
        }

        #endregion

        #region Private Methods

        private List<EvlaViaEntity> GetSytelineEntities(DataSet ds)
        {
            List<EvlaViaEntity> lstEntity = new List<EvlaViaEntity>();

            AddSytelineEntity(ds.Tables[0].TableName, ds.Tables[0], ref lstEntity);
            AddSytelineEntity(ds.Tables[1].TableName, ds.Tables[1], ref lstEntity);
            AddSytelineEntity(ds.Tables[2].TableName, ds.Tables[2], ref lstEntity);
            AddSytelineEntity(ds.Tables[3].TableName, ds.Tables[3], ref lstEntity);
            AddSytelineEntity(ds.Tables[4].TableName, ds.Tables[4], ref lstEntity);
            AddSytelineEntity(ds.Tables[5].TableName, ds.Tables[5], ref lstEntity, false);
            AddSytelineEntity(ds.Tables[6].TableName, ds.Tables[6], ref lstEntity);
            AddSytelineEntity(ds.Tables[7].TableName, ds.Tables[7], ref lstEntity);
            AddSytelineEntity(ds.Tables[9].TableName, ds.Tables[9], ref lstEntity);
            if (Config.ERP.Syteline.Version == Common.Enums.SytelineVersions.Eight_Three)
            {
                AddSytelineEntity(ds.Tables[8].TableName, ds.Tables[8], ref lstEntity);
                AddSytelineEntity(ds.Tables[10].TableName, ds.Tables[10], ref lstEntity, false);
            }
            else
            {
                AddSytelineEntity(ds.Tables[8].TableName, ds.Tables[8], ref lstEntity, false);
                AddSytelineEntity(ds.Tables[10].TableName, ds.Tables[10], ref lstEntity);
            }

            AddSytelineEntity(ds.Tables[11].TableName, ds.Tables[11], ref lstEntity);
            if (Config.ERP.Syteline.Version == Common.Enums.SytelineVersions.Eight_Three)
            {
                AddSytelineEntity(ds.Tables[12].TableName, ds.Tables[12], ref lstEntity);
                AddSytelineEntity(ds.Tables[13].TableName, ds.Tables[13], ref lstEntity);
            }
            return lstEntity;
        }

        private void AddSytelineEntity(string entityName, DataTable dt, ref List<EvlaViaEntity> lstEntity, bool isDefaultDisplay = true)
        {
            var entity = new EvlaViaEntity(Common.Enums.EvlaViaEntityType.ERP);
            entity.EntityName = entityName;
            dynamic entityObj = new Expando();
            CreateProperties(entityObj, dt);
            entity.EntityObject = entityObj;
            entity.EntityType = Common.Enums.EvlaViaEntityType.ERP;
            entity.IsDefaultDisplay = isDefaultDisplay;
            lstEntity.Add(entity);
        }

        private void CreateProperties(object obj, DataTable dt)
        {
            foreach (DataColumn column in dt.Columns)
            {
                if (column.DataType == Type.GetType("System.DateTime"))
                    ((dynamic)obj)[column.ColumnName] = DateTime.Now;
                else if (column.DataType == Type.GetType("System.Decimal"))
                    ((dynamic)obj)[column.ColumnName] = decimal.Zero;
                else if (column.DataType == Type.GetType("System.Double"))
                    ((dynamic)obj)[column.ColumnName] = double.MaxValue;
                else if (column.DataType == Type.GetType("System.Boolean"))
                    ((dynamic)obj)[column.ColumnName] = true;
                else if (column.DataType == Type.GetType("System.Int32"))
                    ((dynamic)obj)[column.ColumnName] = int.MaxValue;
                else if (column.DataType == Type.GetType("System.Int64"))
                    ((dynamic)obj)[column.ColumnName] = long.MaxValue;
                else
                    ((dynamic)obj)[column.ColumnName] = string.Empty;
            }
        }

        #endregion
    }
}
