/*
 * Compares the database column layout of the closeout tables with the field lists the application
 * expects for the matching entities. Config.ERP.EvlaViaCentral.IsNewSLC decides which tables are
 * checked: a short EOD set or a long list for the newer layout. For each table, SqlClientHelper
 * reads the database columns, the table name is turned into an entity name, and
 * SchemaComparerHelper supplies the expected fields. A table matches when each expected field
 * exists with the same maximum length (where both sides give one) and the database has no column
 * outside the expected list. IsEODSchemaSynchronized returns one yes/no and stops early, while
 * GetSchemaSynchronizedDetails checks every table and returns a colour for each.
 */
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.SLC.Library.Helpers;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Media;

namespace EvlaVia.Library.SLC
{
    /// <summary>
    /// Holds no state; each call reads configuration and the database again.
    /// </summary>
    public class SLCSchemaManager
    {
       /// <summary>
       /// The flag starts true and is only ever set to false, so a single mismatch in any table
       /// makes the whole result false.
       /// </summary>
       public bool IsEODSchemaSynchronized()
        {
            bool doSchemaMatch = true;


            // Database table names. The same names, in the same order, appear in
            // GetSchemaSynchronizedDetails, so a table added to only one list is checked by that
            // method alone.
            List<string> tables = new List<string>();
            if (!Config.ERP.EvlaViaCentral.IsNewSLC)
            {
                // Older layout: only the EOD shipment and site close tables are compared.
                tables.Add("EODShipmentByOrder");
                tables.Add("EODShipmentDetail");
                tables.Add("EODShipmentInformation");
                tables.Add("EODShipmentPackage");
                tables.Add("EODSiteClose");
                tables.Add("EODSiteCloseDetail");
            }
            else
            {
                // Newer layout: the wider central table set is compared, so a column change in any
                // of these tables makes IsValidSLCSchema fail until the expected fields match.
                tables.Add("Account");
                tables.Add("ApiAccount");
                tables.Add("AutoPickAndShip");
                tables.Add("AutoShipment");
                tables.Add("AutoShipmentShipRequest");
                tables.Add("Backup");
                tables.Add("CanadaProvince");
                tables.Add("CarrierMatch");
                tables.Add("CarrierService");
                tables.Add("CarrierVoid");
                tables.Add("CountryCode");
                tables.Add("Currency");
                tables.Add("Customer");
                tables.Add("CustomerReporting");
                tables.Add("DocumentParameter");
                tables.Add("EODSiteClose");
                tables.Add("EODSiteCloseDetail");
                tables.Add("EODCustomField");
                tables.Add("ERPCountryCode");
                tables.Add("ERPDataSource");
                tables.Add("ERPEntity");
                tables.Add("FailedAutoShip");
                tables.Add("Folder");
                tables.Add("Formula");
                tables.Add("FormulaCategory");
                tables.Add("FormulaDocument");
                tables.Add("FromAddCarrierAcct");
                tables.Add("FromAddress");
                tables.Add("Importer");
                tables.Add("IndependentThread");
                tables.Add("InternationalCompliance");
                tables.Add("LogLoadSetting");
                tables.Add("LogUpdateSetting");
                tables.Add("LTLDetail");
                tables.Add("Order");
                tables.Add("OrderDetail");
                tables.Add("P21CloudUserDefinedField");
                tables.Add("Package");
                tables.Add("Parcel_In");
                tables.Add("PopupMessage");
                tables.Add("Profile");
                tables.Add("RateShopPackageType");
                tables.Add("ReportDataSource");
                tables.Add("EvlaViaClass");
                tables.Add("EvlaViaResource");
                tables.Add("EvlaViaResourceMapping");
                tables.Add("ShipmentIndicator");
                tables.Add("ShipmentInformation_In");
                tables.Add("ShipRequest");
                tables.Add("ShipTo_In");
                tables.Add("SLASN");
                tables.Add("SLCDocument");
                tables.Add("SLCEmailDetail");
                tables.Add("SLCEvent");
                tables.Add("SLCEventDocument");
                tables.Add("SLCOutput");
                tables.Add("SLCShipmentByOrder");
                tables.Add("SLCShipmentDetail");
                tables.Add("SLCShipmentInformation");
                tables.Add("SLCShipmentPackage");
                tables.Add("SLCShipmentPackageContent");
                tables.Add("SLInternationalDocumentation");
                tables.Add("SLInternationalGood");
                tables.Add("SLShipFrom");
                tables.Add("SLShipTo");
                tables.Add("SLShipmentLTLDetail");
                tables.Add("SLParcel");
                tables.Add("SystemLog");
                tables.Add("TabSetting");
                tables.Add("UspsRole");
                tables.Add("SERAAccount");
                tables.Add("USState");
                tables.Add("Version");
            }


            // The helper and the comparer are created once and reused for every table.
            SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.EvlaViaCentral.GetADONetConnectionString(false));
            SchemaComparerHelper sch = new SchemaComparerHelper();
            
            foreach (string table in tables)
            {
                // One row per database column; the checks below read its COLUMN_NAME and
                // CHARACTER_MAXIMUM_LENGTH values.
                DataTable dr = sqlClientHelper.GetColumnsSchema(table);

                // The default entity name drops "_In" and appends "s": "Account" becomes
                // "Accounts" and "Parcel_In" becomes "Parcels".
                string entity = table.Replace("_In", "") + "s";
                // The exceptions to the default are tried in order, and the first match wins.
                if (table == "P21CloudUserDefinedField")
                {
                    entity = table;
                }
                else if (table == "ShipTo_In")
                {
                    // "ShipTo_In" maps to "ShipToes" instead of the default "ShipTos".
                    entity = "ShipToes";
                }
                else if (table == "SLShipTo" || table == "CarrierMatch" || table == "FromAddress"
                    || table == "EvlaViaClass")
                {
                    // These names take "es": "FromAddress" becomes "FromAddresses" and "SLShipTo"
                    // becomes "SLShipToes".
                    entity = table + "es";
                }
                else if (table.EndsWith("y"))
                {
                    // Names ending in "y" swap it for "ies", so "Currency" becomes "Currencies".
                    // Because this branch comes last, it never applies to the names listed above.
                    entity = table.Substring(0, table.Length - 1) + "ies";
                }

                // If the entity has no expected fields, the first loop does nothing, but any
                // database column then fails the second loop.
                List<FieldList> cs = sch.GetColums(entity);
                foreach (FieldList f in cs)
                {
                    // Looks up the database column with the expected field's name through a
                    // DataTable filter expression.
                    DataRow[] drs = dr.Select("COLUMN_NAME='" + f.FieldName + "'");

                    if (drs.Length == 0)
                    {
                        doSchemaMatch = false;
                        break;
                    }
                    else
                    {
                        // A null database length converts to an empty string, so such columns are
                        // not compared. Lengths are compared only when both the expected field and
                        // the database supply one.
                        if (f.Max_Length != null && drs[0]["CHARACTER_MAXIMUM_LENGTH"].ToString().Trim() != string.Empty)
                        {
                            if (f.Max_Length.Value != System.Convert.ToInt32(drs[0]["CHARACTER_MAXIMUM_LENGTH"].ToString()))
                            {
                                doSchemaMatch = false;
                                break;
                            }
                        }
                    }
                }
                // Only a failure in the first loop stops the scan here. A failure in the
                // extra-column loop below lets the scan move on to the next table, but the result
                // stays false.
                if (!doSchemaMatch)
                {
                    break;
                }
                // Second direction: every database column must match one of the expected field
                // names exactly.
                foreach (DataRow dataRow in dr.Rows)
                {
                    if (cs.FirstOrDefault(p => p.FieldName == dataRow["COLUMN_NAME"].ToString()) == null)
                    {
                        doSchemaMatch = false;
                        break;
                    }
                }
            }
            return doSchemaMatch;
        }

       /// <summary>
       /// Returns each listed table with Brushes.Black if it matches or Brushes.Red if it does not.
       /// Unlike IsEODSchemaSynchronized, it keeps checking after a mismatch.
       /// </summary>
       public Dictionary<string, Brush> GetSchemaSynchronizedDetails()
       {
           // Entries are added with Add, which throws on a duplicate key, so each table name may
           // appear only once in either list.
           Dictionary<string, Brush> tables = new Dictionary<string, Brush>();

            if (!Config.ERP.EvlaViaCentral.IsNewSLC)
            {
                tables.Add("EODShipmentByOrder", Brushes.Black);
                tables.Add("EODShipmentDetail",  Brushes.Black);
                tables.Add("EODShipmentInformation", Brushes.Black);
                tables.Add("EODShipmentPackage", Brushes.Black);
                tables.Add("EODSiteClose", Brushes.Black);
                tables.Add("EODSiteCloseDetail", Brushes.Black);
            }
            else
            {
                tables.Add("Account", Brushes.Black);
                tables.Add("ApiAccount", Brushes.Black);
                tables.Add("AutoPickAndShip", Brushes.Black);
                tables.Add("AutoShipment", Brushes.Black);
                tables.Add("AutoShipmentShipRequest", Brushes.Black);
                tables.Add("Backup", Brushes.Black);
                tables.Add("CanadaProvince", Brushes.Black);
                tables.Add("CarrierMatch", Brushes.Black);
                tables.Add("CarrierService", Brushes.Black);
                tables.Add("CarrierVoid", Brushes.Black);
                tables.Add("CountryCode", Brushes.Black);
                tables.Add("Currency", Brushes.Black);
                tables.Add("Customer", Brushes.Black);
                tables.Add("CustomerReporting", Brushes.Black);
                tables.Add("DocumentParameter", Brushes.Black);
                tables.Add("EODSiteClose", Brushes.Black);
                tables.Add("EODSiteCloseDetail", Brushes.Black);
                tables.Add("EODCustomField", Brushes.Black);
                tables.Add("ERPCountryCode", Brushes.Black);
                tables.Add("ERPDataSource", Brushes.Black);
                tables.Add("ERPEntity", Brushes.Black);
                tables.Add("FailedAutoShip", Brushes.Black);
                tables.Add("Folder", Brushes.Black);
                tables.Add("Formula", Brushes.Black);
                tables.Add("FormulaCategory", Brushes.Black);
                tables.Add("FormulaDocument", Brushes.Black);
                tables.Add("FromAddCarrierAcct", Brushes.Black);
                tables.Add("FromAddress", Brushes.Black);
                tables.Add("Importer", Brushes.Black);
                tables.Add("IndependentThread", Brushes.Black);
                tables.Add("InternationalCompliance", Brushes.Black);
                tables.Add("LogLoadSetting", Brushes.Black);
                tables.Add("LogUpdateSetting", Brushes.Black);
                tables.Add("LTLDetail", Brushes.Black);
                tables.Add("Order", Brushes.Black);
                tables.Add("OrderDetail", Brushes.Black);
                tables.Add("P21CloudUserDefinedField", Brushes.Black);
                tables.Add("Package", Brushes.Black);
                tables.Add("Parcel_In", Brushes.Black);
                tables.Add("PopupMessage", Brushes.Black);
                tables.Add("Profile", Brushes.Black);
                tables.Add("RateShopPackageType", Brushes.Black);
                tables.Add("ReportDataSource", Brushes.Black);
                tables.Add("EvlaViaClass", Brushes.Black);
                tables.Add("EvlaViaResource", Brushes.Black);
                tables.Add("EvlaViaResourceMapping", Brushes.Black);
                tables.Add("ShipmentIndicator", Brushes.Black);
                tables.Add("ShipmentInformation_In", Brushes.Black);
                tables.Add("ShipRequest", Brushes.Black);
                tables.Add("ShipTo_In", Brushes.Black);
                tables.Add("SLASN", Brushes.Black);
                tables.Add("SLCDocument", Brushes.Black);
                tables.Add("SLCEmailDetail", Brushes.Black);
                tables.Add("SLCEvent", Brushes.Black);
                tables.Add("SLCEventDocument", Brushes.Black);
                tables.Add("SLCOutput", Brushes.Black);
                tables.Add("SLCShipmentByOrder", Brushes.Black);
                tables.Add("SLCShipmentDetail", Brushes.Black);
                tables.Add("SLCShipmentInformation", Brushes.Black);
                tables.Add("SLCShipmentPackage", Brushes.Black);
                tables.Add("SLCShipmentPackageContent", Brushes.Black);
                tables.Add("SLInternationalDocumentation", Brushes.Black);
                tables.Add("SLInternationalGood", Brushes.Black);
                tables.Add("SLShipFrom", Brushes.Black);
                tables.Add("SLShipTo", Brushes.Black);
                tables.Add("SLShipmentLTLDetail", Brushes.Black);
                tables.Add("SLParcel", Brushes.Black);
                tables.Add("SystemLog", Brushes.Black);
                tables.Add("TabSetting", Brushes.Black);
                tables.Add("UspsRole", Brushes.Black);
                tables.Add("SERAAccount", Brushes.Black);
                tables.Add("USState", Brushes.Black);
                tables.Add("Version", Brushes.Black);
            }

            SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.EvlaViaCentral.GetADONetConnectionString(false));
            SchemaComparerHelper sch = new SchemaComparerHelper();

            // The keys are copied to a list first, so the loop does not enumerate the dictionary
            // whose values it changes.
            foreach (string table in tables.Keys.ToList())
            {
                DataTable dr = sqlClientHelper.GetColumnsSchema(table);

                // This mapping repeats the one in IsEODSchemaSynchronized, and both copies must
                // agree for the two methods to report the same tables as matching.
                string entity = table.Replace("_In","") + "s";
                if (table == "P21CloudUserDefinedField")
                {
                    entity = table;
                }
                else if (table == "ShipTo_In")
                {
                    entity = "ShipToes";
                }
                else if (table == "SLShipTo" || table == "CarrierMatch" || table == "FromAddress"
                    || table == "EvlaViaClass")
                {
                    entity = table + "es";
                }
                else if (table.EndsWith("y"))
                {
                    entity = table.Substring(0, table.Length - 1) + "ies";
                }

                List<FieldList> cs = sch.GetColums(entity);
                foreach (FieldList f in cs)
                {
                    DataRow[] drs = dr.Select("COLUMN_NAME='" + f.FieldName + "'");

                    if (drs.Length == 0)
                    {
                        // A missing expected column marks the table red and skips its remaining
                        // expected fields.
                        tables[table] = Brushes.Red;
                        break;
                    }
                    else
                    {
                        // As in IsEODSchemaSynchronized, lengths are compared only when both sides
                        // supply one.
                        if (f.Max_Length != null && drs[0]["CHARACTER_MAXIMUM_LENGTH"].ToString().Trim() != string.Empty)
                        {
                            if (f.Max_Length.Value != System.Convert.ToInt32(drs[0]["CHARACTER_MAXIMUM_LENGTH"].ToString()))
                            {
                                tables[table] = Brushes.Red;
                                break;
                            }
                        }
                    }
                }
                // This loop runs even when the table is already red; setting red again changes
                // nothing.
                foreach (DataRow dataRow in dr.Rows)
                {
                    if (cs.FirstOrDefault(p => p.FieldName == dataRow["COLUMN_NAME"].ToString()) == null)
                    {
                        tables[table] = Brushes.Red;
                        break;
                    }
                }
            }
            // Tables that passed both checks keep the black brush they were added with.
            return tables;
        }
    }
}
