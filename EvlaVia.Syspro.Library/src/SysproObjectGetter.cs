/*
 * Builds a list of entity descriptions, each pairing a name with a dynamic object whose properties
 * mirror a data shape and hold typed sample values. GetAllEntities runs one batch of ten
 * single-row queries and names the resulting tables by position. GetSysproEntities turns each
 * table's columns into an ERP entity, and five "Plus" entities built from custom form field
 * definitions are appended after them. AddSysproEntity and AddPlusEntity differ only in which
 * CreateProperties overload fills the properties. One connection helper per instance serves every
 * call.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EvlaVia.Syspro.Library.Models;
using EvlaVia.Syspro.Library.Repository;

namespace EvlaVia.Syspro.Library
{
    public class SysproObjectGetter
    {
        /// <summary>
        /// Initialized during construction, so any exception from reading the connection string is
        /// raised by the constructor.
        /// </summary>
        SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Syspro.GetADONetConnectionString());

        public List<EvlaViaEntity> GetAllEntities()
        {
            string sqlText = "";
            List<EvlaViaEntity> allEntities = new List<EvlaViaEntity>();

            // The ten statements run as one batch, and their result sets come back in this order,
            // which the renaming below depends on. Only each result's column layout is used later;
            // the fetched row is never read.
            sqlText = "select top 1 * from ArCustomer;select top 1 * from SorMaster;select top 1 * from MdnMaster;select top 1 * from InvMaster;select top 1 * from SorDetail;select top 1 * from SorDetailBin;select top 1 * from MdnDetail;select top 1 * from MdnDetailBin;select top 1 * from RmaMaster;select top 1 * from RmaDetail;";

            // With no usable connection, an empty list is returned, so neither ERP nor Plus
            // entities are produced.
            if (!sqlClientHelper.IsValidConnection())
            {
                return allEntities;
            }

            DataSet ds = sqlClientHelper.GetDataSet(sqlText);

            // Only the empty case returns early; the steps below expect all ten result sets.
            if (ds.Tables.Count == 0)
            {
                return allEntities;
            }

            // Names follow the statement order in sqlText; reordering one without the other
            // mislabels entities.
            ds.Tables[0].TableName = "ArCustomer";
            ds.Tables[1].TableName = "SorMaster";
            ds.Tables[2].TableName = "MdnMaster";
            ds.Tables[3].TableName = "InvMaster";
            ds.Tables[4].TableName = "SorDetail";
            ds.Tables[5].TableName = "SorDetailBin";
            ds.Tables[6].TableName = "MdnDetail";
            ds.Tables[7].TableName = "MdnDetailBin";
            ds.Tables[8].TableName = "RmaMaster";
            ds.Tables[9].TableName = "RmaDetail";

            // ERP table entities come first, then the Plus entities, giving fifteen entries when
            // the query succeeds.
            allEntities.AddRange(GetSysproEntities(ds));
            allEntities.AddRange(GetPlusEntities());

            return allEntities;
        }

        /// <summary>
        /// All form fields are loaded once, and each AddPlusEntity call filters them by its form
        /// type code.
        /// </summary>
        private List<EvlaViaEntity> GetPlusEntities()
        {
            AdmFormControlRepository admFormControlRepository = new AdmFormControlRepository();
            List<EvlaViaEntity> lstPlusEntity = new List<EvlaViaEntity>();
            List<CustomFormField> lstFields = admFormControlRepository.GetFields();

            AddPlusEntity("SorMasterPlus", "ORD", lstFields, ref lstPlusEntity);
            AddPlusEntity("MdnMasterPlus", "MDN", lstFields, ref lstPlusEntity);
            AddPlusEntity("ArCustomerPlus", "CUS", lstFields, ref lstPlusEntity);
            AddPlusEntity("ArMultiAddressPlus", "ARSSHP", lstFields, ref lstPlusEntity);
            // InvMasterPlus is the only Plus entity with default display off.
            AddPlusEntity("InvMasterPlus", "STK", lstFields, ref lstPlusEntity, false);

            return lstPlusEntity;
        }

        private List<EvlaViaEntity> GetSysproEntities(DataSet ds)
        {
            List<EvlaViaEntity> SysproEntities = new List<EvlaViaEntity>();

            AddSysproEntity(ds.Tables[0].TableName, ds.Tables[0], ref SysproEntities);
            AddSysproEntity(ds.Tables[1].TableName, ds.Tables[1], ref SysproEntities);
            AddSysproEntity(ds.Tables[2].TableName, ds.Tables[2], ref SysproEntities);
            // Default display is on for ArCustomer, SorMaster, MdnMaster and RmaMaster and off for
            // InvMaster and the detail tables.
            AddSysproEntity(ds.Tables[3].TableName, ds.Tables[3], ref SysproEntities, false);
            AddSysproEntity(ds.Tables[4].TableName, ds.Tables[4], ref SysproEntities, false);
            AddSysproEntity(ds.Tables[5].TableName, ds.Tables[5], ref SysproEntities, false);
            AddSysproEntity(ds.Tables[6].TableName, ds.Tables[6], ref SysproEntities, false);
            AddSysproEntity(ds.Tables[7].TableName, ds.Tables[7], ref SysproEntities, false);
            AddSysproEntity(ds.Tables[8].TableName, ds.Tables[8], ref SysproEntities);
            AddSysproEntity(ds.Tables[9].TableName, ds.Tables[9], ref SysproEntities, false);

            return SysproEntities;
        }

        /// <summary>
        /// The ref list is never reassigned; the entity is appended to the caller's list.
        /// </summary>
        private void AddSysproEntity(string entityName, DataTable dt, ref List<EvlaViaEntity> lstEntity, bool isDefaultDisplay = true)
        {
            EvlaViaEntity evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            evlaViaEntity.EntityName = entityName;
            dynamic dynEntity = new Expando();
            this.CreateProperties(dynEntity, dt);
            evlaViaEntity.EntityObject = dynEntity;
            evlaViaEntity.EntityType = EvlaViaEntityType.ERP;
            evlaViaEntity.IsDefaultDisplay = isDefaultDisplay;
            lstEntity.Add(evlaViaEntity);
        }

        private void AddPlusEntity(string entityName, string formType, List<CustomFormField> lstFields, ref List<EvlaViaEntity> lstPlusEntity, bool isDefaultDisplay = true)
        {
            EvlaViaEntity evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            evlaViaEntity.EntityName = entityName;
            dynamic dynEntity = new Expando();
            CreateProperties(dynEntity, formType, lstFields);
            evlaViaEntity.EntityObject = dynEntity;
            evlaViaEntity.EntityType = EvlaViaEntityType.ERP;
            evlaViaEntity.IsDefaultDisplay = isDefaultDisplay;
            lstPlusEntity.Add(evlaViaEntity);
        }

        private void CreateProperties(dynamic obj, string formType, List<CustomFormField> lstFields)
        {
            // Surrounding spaces and case on the field's FormType are ignored, but formType itself
            // is not trimmed; for example, FormType " ord " matches "ORD".
            foreach (var item in lstFields.Where(p => p.FormType.Trim().ToLower() == formType.ToLower()).ToList())
            {
                // Type code "D" gets the current time, "N" a decimal zero, and any other code,
                // including null, an empty string.
                if (item.FieldType == "D")
                    obj[item.FieldName] = DateTime.Now;
                else if (item.FieldType == "N")
                    obj[item.FieldName] = decimal.Zero;
                else
                    obj[item.FieldName] = string.Empty;
            }
        }

        /// <summary>
        /// Each column becomes a property holding a sample of its type, compared exactly: now for
        /// DateTime, zero for Decimal, MaxValue for Double, Int32 and Int64, true for Boolean.
        /// Anything else, such as Int16 or Guid columns, gets an empty string.
        /// </summary>
        private void CreateProperties(dynamic obj, DataTable dt)
        {
            foreach (DataColumn item in dt.Columns)
            {
                if (item.DataType == Type.GetType("System.DateTime"))
                    obj[item.ColumnName] = System.DateTime.Now;
                else if (item.DataType == Type.GetType("System.Decimal"))
                    obj[item.ColumnName] = decimal.Zero;
                else if (item.DataType == Type.GetType("System.Double"))
                    obj[item.ColumnName] = double.MaxValue;
                else if (item.DataType == Type.GetType("System.Boolean"))
                    obj[item.ColumnName] = true;
                else if (item.DataType == Type.GetType("System.Int32"))
                    obj[item.ColumnName] = int.MaxValue;
                else if (item.DataType == Type.GetType("System.Int64"))
                    obj[item.ColumnName] = long.MaxValue;
                else
                    obj[item.ColumnName] = string.Empty;
            }
        }
    }
}
