/*
 * Stores custom field entries, each a table name, a field name and a value, split into two groups
 * by the nullable IsShipmentPackage flag. True marks shipment package fields, and null or false
 * marks the rest. GetShipmetnPackageCustomFields reads only the true group, and DeleteAll and
 * DeleteShipmentPackagesAll each clear only one group. ConvertCustomFields rewrites table name
 * prefixes to follow Config.ERP.EvlaViaCentral.IsNewSLC, then saves each row through Update. Every
 * method opens and disposes its own ConfigContext_SQLite.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class EODCustomFieldRepository_SQLite
    {
        public List<EODCustomField_SQLite> GetAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.EODCustomFields.ToList();
        }

        public void ConvertCustomFields()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // The rows are loaded into a list and changed in memory. Each one is then passed
                // to Update, which saves it in its own context, so this outer context never saves
                // anything itself.
                foreach (var customField in context.EODCustomFields.ToList())
                {
                    // With IsNewSLC true, a name such as "EOD_Orders" becomes "SLC_Orders", and
                    // false turns it back. Replace swaps every occurrence, and a name without the
                    // substring is saved unchanged.
                    if (Config.ERP.EvlaViaCentral.IsNewSLC)
                        customField.TableName = customField.TableName.Replace("EOD", "SLC");
                    else
                        customField.TableName = customField.TableName.Replace("SLC", "EOD");
                    Update(customField);
                }
            }
        }

        public void Update(EODCustomField_SQLite eodCustomField)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Looks up the stored row by Id and copies TableName, FieldName and FieldValue
                // onto it. IsShipmentPackage is left as stored.
                var eodCustomFieldModel = context.EODCustomFields.FirstOrDefault(p => p.Id == eodCustomField.Id);
                eodCustomFieldModel.TableName = eodCustomField.TableName;
                eodCustomFieldModel.FieldName = eodCustomField.FieldName;
                eodCustomFieldModel.FieldValue = eodCustomField.FieldValue;
                context.SaveChanges();
            }
        }

        public List<EODCustomField_SQLite> GetShipmetnPackageCustomFields()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.EODCustomFields.Where(p => p.IsShipmentPackage == true).ToList();
        }

        public void InsertAll(List<EODCustomField_SQLite> lstEODCustomFields)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // The whole list is added and then written with a single SaveChanges.
                context.EODCustomFields.AddRange(lstEODCustomFields);
                context.SaveChanges();
            }
        }

        public void Delete(string tableName, string fieldName)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Both names must match exactly. Only the first matching row is removed, and no
                // match returns without saving.
                var customField = context.EODCustomFields.FirstOrDefault(p => p.TableName == tableName && p.FieldName == fieldName);
                if (customField == null)
                    return;
                context.EODCustomFields.Remove(customField);
                context.SaveChanges();
            }
        }

        public void DeleteAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Rows with a null or false flag are removed, and shipment package rows are kept.
                context.EODCustomFields.RemoveRange(context.EODCustomFields.Where(p => p.IsShipmentPackage == null || p.IsShipmentPackage == false).ToList());
                context.SaveChanges();
            }
        }

        public void DeleteShipmentPackagesAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.EODCustomFields.RemoveRange(context.EODCustomFields.Where(p => p.IsShipmentPackage == true).ToList());
                context.SaveChanges();
            }
        }

        public string GetCustomFieldValue(string tableName, string fieldName)
        {
            // Stays an empty string when no row matches the table and field pair.
            string customFieldValue = "";

            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var customField = context.EODCustomFields.FirstOrDefault(p => p.TableName == tableName && p.FieldName == fieldName);
                if (customField != null)
                    customFieldValue = customField.FieldValue;
            }

            return customFieldValue;
        }
    }
}
