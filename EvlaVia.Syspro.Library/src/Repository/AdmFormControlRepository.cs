/*
 * Reads the custom field definitions for the ORD, MDN, CUS, ARSSHP and STK form types from
 * AdmFormControl and turns each row into a CustomFormField with its name, type and trimmed form
 * type. The column that holds the field name depends on the configured Syspro version: ColumnName
 * for Seven or Eight, FieldName for any other. Errors are logged rather than thrown, so callers
 * get an empty or partly filled list.
 */
namespace EvlaVia.Syspro.Library.Repository
{
    using System;
    using System.Collections.Generic;

    using EvlaVia.Common.Enums;
    using EvlaVia.Configuration;
    using EvlaVia.Helpers;
    using EvlaVia.Helpers.AdoDotNet;
    using EvlaVia.Syspro.Library.Models;

    /// <summary>
    /// AdmFormControlRepository
    /// </summary>
    public class AdmFormControlRepository
    {
        private SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Syspro.GetADONetConnectionString());

        internal List<CustomFormField> GetFields()
        {
            var lstFields = new List<CustomFormField>();

            var dtControls = new System.Data.DataTable();
            try
            {
                var query = "Select * from AdmFormControl WHERE FormType in ('ORD', 'MDN', 'CUS','ARSSHP','STK')";

                dtControls = this.sqlClientHelper.GetDataTable(query);

                // A null table or one with no rows gives an empty list, not null, so callers can
                // test Count alone.
                if (dtControls == null)
                {
                    return lstFields;
                }

                if (dtControls.Rows.Count < 1)
                {
                    return lstFields;
                }

                string columnName = "FieldName";

                if (Config.ERP.Syspro.Version == SysproVersions.Seven ||
                    Config.ERP.Syspro.Version == SysproVersions.Eight)
                {
                    columnName = "ColumnName";
                }

                foreach (System.Data.DataRow dr in dtControls.Rows)
                {
                    CustomFormField customFormField = new CustomFormField();
                    customFormField.FieldName = dr[columnName].ToString();
                    customFormField.FieldType = dr["FieldType"].ToString();
                    // Form type is trimmed because callers match it exactly against codes such as
                    // "ORD"; field name and type are kept as read.
                    customFormField.FormType = dr["FormType"].ToString().Trim();

                    lstFields.Add(customFormField);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Error while reading from AdmFormControl " + ex.Message, string.Empty, "GetFields");
            }

            return lstFields;
        }
    }
}
