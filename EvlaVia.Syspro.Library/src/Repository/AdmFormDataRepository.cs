/*
 * Builds dynamic ERP entities from the custom field values stored in AdmFormData. It makes one
 * entity per form type for ORD, MDN, CUS and ARSSHP, or a single one for a stock code. Each entry
 * point first queries the value rows, then loads the field definitions through
 * AdmFormControlRepository into lstFields, and only then calls CreateProperties, which reads that
 * list to pick each row's value column. A missing table, no rows or no definitions ends the call
 * early with an empty list or null.
 */
namespace EvlaVia.Syspro.Library.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using EvlaVia.Configuration;
    using EvlaVia.Syspro.Library.Models;

    using EvlaVia.Common.Enums;
    using EvlaVia.Helpers.Dynamic;
    using EvlaVia.Configuration.Entities;
    using EvlaVia.Helpers.AdoDotNet;
    using System.Data;

    internal class AdmFormDataRepository
    {
        private AdmFormControlRepository admFormControlRepository = new AdmFormControlRepository();
        private SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Syspro.GetADONetConnectionString());
        /// <summary>
        /// Shared between the entry points and CreateProperties; it is replaced on every lookup
        /// that finds value rows, so CreateProperties sees the definitions loaded by the current
        /// call.
        /// </summary>
        List<CustomFormField> lstFields = new List<CustomFormField>();

        /// <summary>
        /// Once rows and definitions exist, this always returns four entities in the order
        /// SorMasterPlus, MdnMasterPlus, ArCustomerPlus, ArMultiAddressPlus. An entity is added
        /// even when its form type has no rows, and it then has no properties.
        /// </summary>
        internal List<EvlaViaEntity> GetAllPlusEntities(string orderId, string salesOrder, string customerId, string multiShipCode)
        {
            List<EvlaViaEntity> lstPlusEntity = new List<EvlaViaEntity>();

            System.Data.DataTable dtAdmFormData = this.GetAdmFormDataTable(orderId, salesOrder, customerId, multiShipCode);

            if (dtAdmFormData == null)
            {
                return lstPlusEntity;
            }

            if (dtAdmFormData.Rows.Count < 1)
            {
                return lstPlusEntity;
            }

            // Definitions are loaded only after value rows are found, so the AdmFormControl query
            // is not run when there is nothing to map.
            this.lstFields = this.admFormControlRepository.GetFields();

            if (this.lstFields.Count < 1)
            {
                return lstPlusEntity;
            }

            var entityName = "SorMasterPlus";
            this.AddPlusEntity(entityName, "ORD", dtAdmFormData, ref lstPlusEntity);

            entityName = "MdnMasterPlus";
            this.AddPlusEntity(entityName, "MDN", dtAdmFormData, ref lstPlusEntity);

            entityName = "ArCustomerPlus";
            this.AddPlusEntity(entityName, "CUS", dtAdmFormData, ref lstPlusEntity);

            entityName = "ArMultiAddressPlus";
            this.AddPlusEntity(entityName, "ARSSHP", dtAdmFormData, ref lstPlusEntity);

            return lstPlusEntity;
        }

        /// <summary>
        /// Unlike GetAllPlusEntities, this returns null rather than an empty result when there are
        /// no STK rows or no definitions.
        /// </summary>
        internal EvlaViaEntity GetInvMasterPlus(string stockCode)
        {
            System.Data.DataTable dtAdmFormData = this.GetAdmFormDataTable(stockCode);

            if (dtAdmFormData == null)
            {
                return null;
            }

            if (dtAdmFormData.Rows.Count < 1)
            {
                return null;
            }

            this.lstFields = this.admFormControlRepository.GetFields();

            if (this.lstFields.Count < 1)
            {
                return null;
            }

            EvlaViaEntity evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            evlaViaEntity.EntityName = "InvMasterPlus";

            dynamic dynamicEntity = new Expando();
            this.CreateProperties(dtAdmFormData, "STK", dynamicEntity);

            evlaViaEntity.EntityObject = dynamicEntity;

            return evlaViaEntity;
        }

        private void AddPlusEntity(string entityName, string formType, System.Data.DataTable dtAdmFormData, ref List<EvlaViaEntity> lstPlusEntity)
        {
            EvlaViaEntity evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            evlaViaEntity.EntityName = entityName;

            dynamic dynamicEntity = new Expando();

            this.CreateProperties(dtAdmFormData, formType, dynamicEntity);

            evlaViaEntity.EntityObject = dynamicEntity;

            lstPlusEntity.Add(evlaViaEntity);
        }

        /// <summary>
        /// Rows are filtered by form type with DataTable.Select, then matched to a definition by
        /// exact FieldName and FormType; rows with no match are skipped. A definition typed "A"
        /// takes AlphaValue, any other type takes NumericValue, and the value is stored on the
        /// Expando under the field name.
        /// </summary>
        private void CreateProperties(System.Data.DataTable dtAdmFormData, string formType, dynamic dynamicEntity)
        {
            string criteria = string.Format("FormType='{0}'", formType);
            DataRow[] dataRows = dtAdmFormData.Select(criteria);

            foreach (System.Data.DataRow dr in dataRows)
            {
                string fieldName = dr["FieldName"].ToString();

                var field = this.lstFields.FirstOrDefault(p => p.FieldName == fieldName && p.FormType == formType);
                if (field != null)
                {
                    if (field.FieldType == "A")
                    {
                        dynamicEntity[fieldName] = dr["AlphaValue"];
                    }
                    else
                    {
                        dynamicEntity[fieldName] = dr["NumericValue"];
                    }
                }
            }
        }

        private System.Data.DataTable GetAdmFormDataTable(string orderId, string salesOrder, string customerId, string multiShipCode)
        {
            string query = string.Format("Select * from AdmFormData WHERE (FormType='ORD' and KeyField='{0}')", EscapeSqlLiteral(salesOrder));
            query += string.Format(" or (FormType='MDN' and KeyField='{0}')", EscapeSqlLiteral(orderId));
            query += string.Format(" or (FormType='CUS' and KeyField='{0}')", EscapeSqlLiteral(customerId));
            // The ship-to key is the customer id followed directly by the multi-ship code, so
            // customer C100 with code 01 is looked up as KeyField C10001.
            query += string.Format(" or (FormType='ARSSHP' and KeyField='{0}')", EscapeSqlLiteral(customerId + multiShipCode));

            return this.sqlClientHelper.GetDataTable(query);
        }

        private System.Data.DataTable GetAdmFormDataTable(string stockCode)
        {
            string query = string.Format("Select * from AdmFormData WHERE FormType='STK' and KeyField='{0}'", EscapeSqlLiteral(stockCode));

            return this.sqlClientHelper.GetDataTable(query);
        }

        /// <summary>
        /// Doubles each single quote, so A'B becomes A''B inside the literal; null stays null,
        /// which string.Format writes as nothing, giving KeyField=''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
