/*
 * Reads and writes settings in the central database and draws sequence numbers from it. The two
 * instance methods call stored procedures with the current PC, site and company identifiers,
 * return the output parameter and let SQL errors reach the caller. The static methods keep a
 * setting as rows of up to 500 characters, keyed by the bare name or by name#0, name#1 and so on:
 * SetFieldValue writes them, GetFieldValue joins them back in order and Delete removes them,
 * logging exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;

using EvlaVia.Helpers;

namespace EvlaVia.SLC.Library.Helpers
{
    public class SettingsHelper
    {
        /// <summary>
        /// Calls stored procedure to generate the next case number for this shipment
        /// </summary>
        public string GetNextCaseNumber(ShipRequest shiprequest, int incrementBy = 1)
        {
            string datasourceResponse = string.Empty;
            // The counter key is fixed here, so callers cannot choose it, and unlike GetNextNumber
            // no digit limit is sent.
            string fieldName = "SLCShipmentPackage_NextCaseNumber";

            using (var connection = new System.Data.SqlClient.SqlConnection(Config.ERP.EvlaViaCentral.GetADONetConnectionString(false)))
            {
                using (var command = new SqlCommand("GetNextCaseNumber", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandTimeout = 360;
                    command.Parameters.AddWithValue("@fieldName", fieldName);
                    command.Parameters.AddWithValue("@incrementBy", incrementBy);
                    command.Parameters.AddWithValue("@configMode", Config.License.CustomerPC.ConfigMode);
                    command.Parameters.AddWithValue("@pcId", Config.License.CustomerPC.Id);
                    command.Parameters.AddWithValue("@siteId", Config.License.CustomerPC.CustomerSiteId);
                    command.Parameters.AddWithValue("@companyId", Config.License.CompanyId);
                    // The procedure hands back the new value through this 500-character output
                    // parameter, which holds its value only after ExecuteNonQuery has run.
                    command.Parameters.Add("@newValue", SqlDbType.VarChar, 500);
                    command.Parameters["@newValue"].Direction = ParameterDirection.Output;
                    connection.Open();
                    command.ExecuteNonQuery();
                    datasourceResponse = command.Parameters["@newValue"].Value.ToString();
                }
            }
            // Besides being returned, the value is written onto the request, so the caller's
            // ShipRequest carries the new case number.
            shiprequest.NextCaseNumber = datasourceResponse;
            return datasourceResponse;
        }

        /// <summary>
        /// Increments and returns next number based on settingvalues.
        /// </summary>
        /// <param name="fieldName">Key of the number to increment</param>
        /// <param name="incrementBy">EG: set to 1 for next number</param>
        /// <param name="digitLimit">number of trailing digits passed to the stored procedure</param>
        /// <returns>datasource response</returns>
        public string GetNextNumber(string fieldName, int incrementBy = 1, int digitLimit = 6)
        {
            string datasourceResponse = string.Empty;

            using (var connection = new System.Data.SqlClient.SqlConnection(Config.ERP.EvlaViaCentral.GetADONetConnectionString(false)))
            {
                using (var command = new SqlCommand("GetNextNumber", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandTimeout = 360;
                    command.Parameters.AddWithValue("@fieldName", fieldName);
                    command.Parameters.AddWithValue("@incrementBy", incrementBy);
                    command.Parameters.AddWithValue("@configMode", Config.License.CustomerPC.ConfigMode);
                    command.Parameters.AddWithValue("@pcId", Config.License.CustomerPC.Id);
                    command.Parameters.AddWithValue("@siteId", Config.License.CustomerPC.CustomerSiteId);
                    command.Parameters.AddWithValue("@companyId", Config.License.CompanyId);
                    // Only this procedure receives a digit limit, 6 by default, and how it is
                    // applied is up to the procedure.
                    command.Parameters.AddWithValue("@digitLimit", digitLimit);
                    command.Parameters.Add("@newValue", SqlDbType.VarChar, 500);
                    command.Parameters["@newValue"].Direction = ParameterDirection.Output;
                    connection.Open();
                    command.ExecuteNonQuery();
                    datasourceResponse = command.Parameters["@newValue"].Value.ToString();
                }
            }
            return datasourceResponse;
        }

        /// <summary>
        /// Gets the setting value based on the fieldname
        /// </summary>
        public static string GetFieldValue(string fieldName)
        {
            // Stays empty when the connection is invalid, when no rows match, or when an exception
            // is caught and logged.
            string result = "";
            try
            {
                if (!Config.ERP.EvlaViaCentral.IsValidConnection())
                {
                    LogHelper.LogMessage("EvlaViaCentral data source is invalid.");
                    return result;
                }

                using (var dbContext = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
                {
                    // Matches the bare key and all its numbered slots. Sorting by length before
                    // ordinal text puts name#2 ahead of name#10, which plain ordinal order would
                    // reverse, so a value split by SetFieldValue is rebuilt in slot order. The
                    // filter runs in the database and the ordering runs in memory after the first
                    // ToList.
                    var fieldSettings = dbContext.SLCSettings.Select(tst => tst).Where(p => p.Key == fieldName || p.Key.StartsWith(fieldName + "#")).ToList()
                        .OrderBy(p => p.Key.Length).ThenBy(p => p.Key, StringComparer.Ordinal).ToList();
                    foreach (var item in fieldSettings)
                    {
                        // Slots whose value is null or whitespace add nothing to the result.
                        result += string.IsNullOrWhiteSpace(item.Value) ? "" : item.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// This fields will be deleted
        /// </summary>
        public static void Delete(string fieldName)
        {
            try
            {
                using (var dbContext = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
                {
                    // Removes the bare key and every name#n slot in one save, and removes nothing
                    // when no rows match. The field name is not validated here, and errors are
                    // logged rather than rethrown.
                    dbContext.SLCSettings.RemoveRange(dbContext.SLCSettings.Where(p => p.Key == fieldName || p.Key.StartsWith(fieldName + "#")));
                    dbContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Stores the value based on the key
        /// </summary>
        public static bool SetFieldValue(string fieldName, string fieldValue)
        {
            if (IsInvalidFieldName(fieldName))
            {
                return false;
            }

            try
            {
                int maxLength = 500;
                int noOfRows = 1;
                if (!string.IsNullOrWhiteSpace(fieldValue))
                {
                    // Number of 500-character slots: 1200 characters gives ceil(1200/500) = 3 and
                    // 500 gives 1, while a null or blank value keeps the default of one slot.
                    noOfRows = (int)Math.Ceiling((double)fieldValue.Length / (double)maxLength);
                }

                if (!Config.ERP.EvlaViaCentral.IsValidConnection())
                {
                    LogHelper.LogMessage("EvlaViaCentral data source is invalid.");
                    return false;
                }

                using (var dbContext = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
                {
                    // Rows of any previous value, whatever its slot count, are removed and saved
                    // before the new rows are added, so a shorter value leaves no stale slots
                    // behind.
                    List<EvlaViaSetting> result = dbContext.SLCSettings.Select(tst => tst).Where(p => p.Key == fieldName || p.Key.StartsWith(fieldName + "#")).ToList();
                    if (result.Count > 0)
                    {
                        dbContext.SLCSettings.RemoveRange(result);
                        dbContext.SaveChanges();
                    }

                    // save the fieldValue in as many slots as needed. #0, #1, #2, etc. MaxLength is 500 per slot
                    string valueToStore = fieldValue ?? string.Empty;
                    int startRecord = 0;
                    for (int x = 0; x < noOfRows; x++)
                    {
                        var rec = new EvlaViaSetting();
                        // A value fitting one slot is stored under the bare name, and longer
                        // values use name#0, name#1 and so on with no bare-name row.
                        rec.Key = noOfRows > 1 ? string.Format("{0}#{1}", fieldName, x) : fieldName;
                        // Each slot takes up to 500 characters from startRecord: for 1200
                        // characters the slots cover 0–499, 500–999 and 1000–1199, the last
                        // holding 200.
                        rec.Value = valueToStore.Substring(startRecord, Math.Min(maxLength, valueToStore.Length - startRecord));
                        dbContext.SLCSettings.Add(rec);
                        startRecord += maxLength;
                    }

                    dbContext.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns true after logging the reason for a null or blank name, a name longer than 47
        /// characters, or one containing #.
        /// </summary>
        private static bool IsInvalidFieldName(string fieldName)
        {
            if (string.IsNullOrWhiteSpace(fieldName))
            {
                LogHelper.LogMessage("SettingsHelper::SetFieldValue: FieldName cannnot be empty.");
                return true;
            }

            if (fieldName.Length > 47)
            {
                LogHelper.LogMessage("SettingsHelper::SetFieldValue: " + fieldName + " is more than 47 characters long.");
                return true;
            }

            // this is reserved for dupes
            if (fieldName.Contains("#"))
            {
                // Reads and deletes match name#…, so a stored key such as a#b would be picked up
                // by GetFieldValue("a") and removed by Delete("a").
                LogHelper.LogMessage("SettingsHelper::SetFieldValue: FieldName must not contain #.");
                return true;
            }

            return false;
        }
    }
}
