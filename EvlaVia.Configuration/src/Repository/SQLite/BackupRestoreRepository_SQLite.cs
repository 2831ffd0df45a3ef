/*
 * Copies configuration tables out of the SQLite config database into a flat backup store and later
 * rebuilds them from it. TakeSqliteBackup writes a Backup header, then reads each table in
 * lstConfigTable. It turns every non-null column of every row into one BackupData_SQLite record
 * (table, key value, field name, text value) and inserts each table's records in its own
 * transaction. RestoreSqliteDB goes the other way: PopulateTable groups the records by table and
 * key, PopulateObject and ChangeType fill entity objects by reflection, and ClearDB empties the
 * target tables before the entities are added back with renames and connection fixes. The
 * remaining members list, look up, test and delete backups in the backup database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Helpers;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class BackupRestoreRepository_SQLite
    {
        /// <summary>
        /// Table names and key columns read during backup, in this order. Each key column decides
        /// which value is stored as PrimaryKey on a field record, and PopulateTable later groups
        /// records by that value. The table names are concatenated into SQL, so entries must be
        /// literal table names.
        /// </summary>
        internal readonly List<ConfigTable> lstConfigTable = new List<ConfigTable>();
        public BackupRestoreRepository_SQLite()
        {
            // Filled here, so TakeSqliteBackup never runs against an empty list on a constructed
            // instance.
            LoadConfigTablesList();
        }
        private void LoadConfigTablesList()
        {
            lstConfigTable.Add(new ConfigTable { TableName = "Account", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "ApiAccount", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "FromAddCarrierAcct", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "CarrierMatch", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "ERPCountryCode", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "Currency", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "FormulaCategory", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "Formula", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "FormulaDocument", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "FromAddress", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "Package", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "Profile", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "ERPDataSource", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "TabSetting", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "AutoPickAndShip", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "CustomerReporting", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "DocumentParameter", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "ReportDataSource", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "EODCustomField", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "PopupMessage", PrimaryKey = "Id" });
            // RateShopPackageType is keyed by PackageName and EvlaViaSetting by Key; every other
            // table uses Id.
            lstConfigTable.Add(new ConfigTable { TableName = "RateShopPackageType", PrimaryKey = "PackageName" });
            lstConfigTable.Add(new ConfigTable { TableName = "ShipmentIndicator", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "P21CloudUserDefinedField", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "EvlaViaSetting", PrimaryKey = "Key" });
            lstConfigTable.Add(new ConfigTable { TableName = "IndependentThread", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "Importer", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "UspsRole", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "EvlaViaClass", PrimaryKey = "Id" });
            lstConfigTable.Add(new ConfigTable { TableName = "Folder", PrimaryKey = "Id" });
        }

        /// <summary>
        /// rowId is supplied by the caller and used as the explicit Id of each stored field record.
        /// It goes up by one per record, so on return it holds the next unused value and can seed a
        /// later call. Returns the database Id of the new Backup header.
        /// </summary>
        public long TakeSqliteBackup(string version, string BackupName, string Notes, ref int rowId)
        {
            long backupId;
            try
            {
                // The header is saved first because every field record needs its Id. Each table's
                // records then commit separately, so if a later table throws, the header and the
                // tables already written stay in the backup database.
                backupId = AddBackupName(version, BackupName, Notes);
                // Rows are read from the config database at SQLitePath.Config, while the records
                // are written through ConnectionString.EvlaViaBackupEntities. The connection is
                // never opened here, because DbDataAdapter.Fill opens a closed connection itself
                // and closes it again.
                using (var connection = new SQLiteConnection(@"Data Source=" + SQLitePath.Config))
                {
                    foreach (var item in lstConfigTable)
                    {
                        SaveEntityAsBackup(connection, item.TableName, item.PrimaryKey, backupId, ref rowId);
                    }
                }
            }
            catch (Exception ex) { throw ex; }

            return backupId;
        }

        private void SaveEntityAsBackup(SQLiteConnection connection, string tableName, string primaryKey, long backupId, ref int rowId)
        {
            try
            {
                // These filters match what ClearDB removes at restore: country codes not flagged
                // IsEvlavia, and user-defined formula categories and formulas only. In SQL a NULL
                // IsEvlavia fails the != 1 test, so only rows holding a value other than 1 are
                // read.
                var selectSQl = @"select * from " + tableName;
                if (tableName == "ERPCountryCode")
                {
                    selectSQl += " Where IsEvlavia!=1";
                }
                else if (tableName == "FormulaCategory")
                {
                    selectSQl += " Where Type='" + FormulaCategoryType.UserDefined.ToString() + "'";
                }
                else if (tableName == "Formula")
                {
                    selectSQl += " Where FormulaType='" + FormulaType.UserDefined.ToString() + "'";
                }

                SQLiteDataAdapter a = new SQLiteDataAdapter(selectSQl, connection);
                DataTable dt = new DataTable();
                a.Fill(dt);
                // Turns the filled table into field records and writes them before the DataTable
                // is disposed.
                BackupEntityUsingCommand(dt, backupId, tableName, primaryKey, ref rowId);
                dt.Dispose();
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Flattens each row into one record per non-null column. Null columns produce no record,
        /// so at restore those properties keep whatever value the new entity starts with. Example:
        /// a Package row Id=5, Name="Box", Notes=null with rowId 10 yields two records: Id 10
        /// (FieldName Id, value "5") and Id 11 (FieldName Name, value "Box"), both with PrimaryKey
        /// "5".
        /// </summary>
        private void BackupEntityUsingCommand(DataTable dt, long backupId, string tableName, string primaryKeyField, ref int rowId)
        {
            var lstBackupData = new List<BackupData_SQLite>();
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Reset for each row and set only when the loop reaches the key column.
                    // Records for columns read after it carry the key value; records for columns
                    // read before it carry the empty string.
                    var primaryValue = "";
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!row.IsNull(dc))
                        {
                            // Values are stored as the text returned by ToString, so booleans
                            // become "True"/"False" (AdjustERPDataSources compares against
                            // "True"). Numbers and dates use the current culture, as does
                            // Convert.ChangeType when ChangeType reads them back.
                            string value = row[dc].ToString();

                            var Col = dc.ColumnName;
                            if (!row.IsNull(Col))
                            {
                                if (dc.ColumnName == primaryKeyField)
                                {
                                    primaryValue = row[dc].ToString();
                                }

                                var backupData = new BackupData_SQLite();
                                backupData.Id = rowId;
                                backupData.Backup_Id = backupId;
                                backupData.PrimaryKey = primaryValue;
                                backupData.TableName = tableName;
                                backupData.FieldName = Col;
                                backupData.FieldValue = value;
                                lstBackupData.Add(backupData);
                                rowId = rowId + 1;
                            }
                        }
                    }
                }
                // One batch per table; an empty table gives an empty list, and InsertBackupData
                // returns at once.
                InsertBackupData(lstBackupData);
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Reuses one parameterised command for every record and commits only after all inserts
        /// succeed. If an insert throws, the transaction is disposed without Commit and its inserts
        /// roll back.
        /// </summary>
        private static void InsertBackupData(List<BackupData_SQLite> lstBackupData)
        {
            if (lstBackupData.Count == 0)
                return;
            using (var connection = new SQLiteConnection(@"Data Source=" + ConnectionString.EvlaViaBackupEntities))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                using (var cmd = connection.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    cmd.CommandText = @"insert into BackupData (Id, Backup_Id, TableName, PrimaryKey, FieldName, FieldValue) values (@Id, @BackupId, @TableName, @PrimaryKey, @FieldName, @FieldValue)";
                    var paramId = cmd.Parameters.Add("@Id", DbType.Int64);
                    var paramBackupId = cmd.Parameters.Add("@BackupId", DbType.Int64);
                    var paramTableName = cmd.Parameters.Add("@TableName", DbType.String);
                    var paramPrimaryKey = cmd.Parameters.Add("@PrimaryKey", DbType.String);
                    var paramFieldName = cmd.Parameters.Add("@FieldName", DbType.String);
                    var paramFieldValue = cmd.Parameters.Add("@FieldValue", DbType.String);
                    foreach (var backupData in lstBackupData)
                    {
                        // The record Id comes from the caller's counter, not from the database.
                        paramId.Value = backupData.Id;
                        paramBackupId.Value = backupData.Backup_Id;
                        paramTableName.Value = backupData.TableName;
                        paramPrimaryKey.Value = backupData.PrimaryKey;
                        paramFieldName.Value = backupData.FieldName;
                        paramFieldValue.Value = backupData.FieldValue;
                        cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Creates the Backup header through the EF context and reads back the Id the database
        /// assigned on SaveChanges.
        /// </summary>
        private long AddBackupName(string version, string backupName, string notes)
        {
            long backupId = 0;
            try
            {
                using (var dbConnect = new BackupContext_SQLite(ConnectionString.EvlaViaBackupEntities))
                {
                    var backup = new Backup_SQLite();
                    //create backup header
                    backup.Name = backupName;
                    backup.Notes = notes;
                    backup.Version = version;
                    // Local time; GetAllBackups and GetBackupByName order backups by this value,
                    // newest first.
                    backup.CreatedDate = DateTime.Now;
                    dbConnect.Backups.Add(backup);
                    dbConnect.SaveChanges();
                    backupId = backup.Id;
                }
            }
            catch (Exception ex) { throw ex; }

            return backupId;
        }

        /// <summary>
        /// Matches the name exactly, unlike GetBackupByName, which matches any name containing the
        /// text.
        /// </summary>
        public bool IsBackupExist(string backupName)
        {
            var isExist = false;
            try
            {
                using (var dbConnect = new BackupContext_SQLite(ConnectionString.EvlaViaBackupEntities))
                {
                    var existingBackupData = dbConnect.Backups.Where(r => r.Name == backupName).Select(r => r.Id).ToList();
                    if (existingBackupData.Count > 0)
                    {
                        isExist = true;
                    }
                }
            }
            catch (Exception ex) { throw ex; }

            return isExist;
        }

        /// <summary>
        /// Rebuilds the configuration database at connectionString from a backup's field records.
        /// Every entity is built and converted before ClearDB runs, so a record that fails
        /// conversion throws while the current configuration is still intact. Success returns true;
        /// every failure surfaces as an exception rather than false.
        /// </summary>
        public bool RestoreSqliteDB(string connectionString, List<BackupData> backupData, bool isRestoreFromCloud = false)
        {
            try
            {
                var erpRepo_SQLite = new ERPDataSourceRepository_SQLite();
                // Fetched before ClearDB removes all ERPDataSource rows. It is added to the
                // restored data sources only when the backup holds no primary SLC data source.
                var sLCERPConnection_SQLite = erpRepo_SQLite.GetSLCLiveConnection();

                var lstAccount = new List<Account_SQLite>();
                var lstApiAccount = new List<ApiAccount_SQLite>();
                var lstAccountRelation = new List<FromAddCarrierAcct_SQLite>();
                var lstCarrierMatch = new List<CarrierMatch_SQLite>();
                var lstErpCountryCode = new List<ERPCountryCode_SQLite>();
                var lstFormulaCategory = new List<FormulaCategory_SQLite>();
                var lstFormula = new List<Formula_SQLite>();
                var lstFormulaDocument = new List<FormulaDocument_SQLite>();
                var lstFromAddress = new List<FromAddress_SQLite>();
                var lstPackage = new List<Package_SQLite>();
                var lstProfile = new List<Profile_SQLite>();
                var lstEvlaViaSetting = new List<EvlaViaSetting_SQLite>();
                var lstErpDataSource = new List<ERPDataSource_SQLite>();
                var lstTabSetting = new List<TabSetting_SQLite>();
                var lstAutoPickAndShip = new List<AutoPickAndShip_SQLite>();
                var lstCustomerReporting = new List<CustomerReporting_SQLite>();
                var lstEODCustomField = new List<EODCustomField_SQLite>();
                var lstPopupMessage = new List<PopupMessage_SQLite>();
                var lstRateShopPackageType = new List<RateShopPackageType_SQLite>();
                var lstDocumentParameter = new List<DocumentParameter_SQLite>();
                var lstReportDataSource = new List<ReportDataSource_SQLite>();
                var lstCurrency = new List<Currency_SQLite>();
                var lstShipmentIndicator = new List<ShipmentIndicator_SQLite>();
                var lstP21CloudUserDefinedField = new List<P21CloudUserDefinedField_SQLite>();
                var lstIndependentThread = new List<IndependentThread_SQLite>();
                var lstImporter = new List<Importer_SQLite>();
                var lstUspsRole = new List<UspsRole_SQLite>();
                var lstEvlaViaClass = new List<EvlaViaClass_SQLite>();
                var lstFolder = new List<Folder_SQLite>();

                //Populate the object from the backup table using populateTable function
                lstAccount = PopulateTable(backupData, new Account_SQLite().GetType(), "Account").Cast<Account_SQLite>().ToList();
                lstApiAccount = PopulateTable(backupData, new ApiAccount_SQLite().GetType(), "ApiAccount").Cast<ApiAccount_SQLite>().ToList();
                lstAccountRelation = PopulateTable(backupData, new FromAddCarrierAcct_SQLite().GetType(), "FromAddCarrierAcct").Cast<FromAddCarrierAcct_SQLite>().ToList();
                lstCarrierMatch = PopulateTable(backupData, new CarrierMatch_SQLite().GetType(), "CarrierMatch").Cast<CarrierMatch_SQLite>().ToList();
                // Applies the same IsEvlavia exclusion as the backup query, so flagged codes are
                // never restored from a backup.
                lstErpCountryCode = PopulateTable(backupData, new ERPCountryCode_SQLite().GetType(), "ERPCountryCode").Cast<ERPCountryCode_SQLite>().Where(p => p.IsEvlavia != true).ToList();
                lstFormulaCategory = PopulateTable(backupData, new FormulaCategory_SQLite().GetType(), "FormulaCategory").Cast<FormulaCategory_SQLite>().ToList();
                lstFormula = PopulateTable(backupData, new Formula_SQLite().GetType(), "Formula").Cast<Formula_SQLite>().ToList();
                lstFormulaDocument = PopulateTable(backupData, new FormulaDocument_SQLite().GetType(), "FormulaDocument").Cast<FormulaDocument_SQLite>().ToList();
                lstFromAddress = PopulateTable(backupData, new FromAddress_SQLite().GetType(), "FromAddress").Cast<FromAddress_SQLite>().ToList();
                lstPackage = PopulateTable(backupData, new Package_SQLite().GetType(), "Package").Cast<Package_SQLite>().ToList();
                lstProfile = PopulateTable(backupData, new Profile_SQLite().GetType(), "Profile").Cast<Profile_SQLite>().ToList();
                lstEvlaViaSetting = PopulateTable(backupData, new EvlaViaSetting_SQLite().GetType(), "EvlaViaSetting").Cast<EvlaViaSetting_SQLite>().ToList();
                // PopulateTable splits on the comma, so records stored under either table name
                // become ERPDataSource_SQLite objects.
                lstErpDataSource = PopulateTable(backupData, new ERPDataSource_SQLite().GetType(), "ERPDataSource,SysproConnection").Cast<ERPDataSource_SQLite>().ToList();
                lstTabSetting = PopulateTable(backupData, new TabSetting_SQLite().GetType(), "TabSetting").Cast<TabSetting_SQLite>().ToList();
                lstAutoPickAndShip = PopulateTable(backupData, new AutoPickAndShip_SQLite().GetType(), "AutoPickAndShip").Cast<AutoPickAndShip_SQLite>().ToList();
                lstCustomerReporting = PopulateTable(backupData, new CustomerReporting_SQLite().GetType(), "CustomerReporting").Cast<CustomerReporting_SQLite>().ToList();
                lstDocumentParameter = PopulateTable(backupData, new DocumentParameter_SQLite().GetType(), "DocumentParameter").Cast<DocumentParameter_SQLite>().ToList();
                lstReportDataSource = PopulateTable(backupData, new ReportDataSource_SQLite().GetType(), "ReportDataSource").Cast<ReportDataSource_SQLite>().ToList();
                lstEODCustomField = PopulateTable(backupData, new EODCustomField_SQLite().GetType(), "EODCustomField").Cast<EODCustomField_SQLite>().ToList();
                lstPopupMessage = PopulateTable(backupData, new PopupMessage_SQLite().GetType(), "PopupMessage").Cast<PopupMessage_SQLite>().ToList();
                lstRateShopPackageType = PopulateTable(backupData, new RateShopPackageType_SQLite().GetType(), "RateShopPackageType").Cast<RateShopPackageType_SQLite>().ToList();
                lstCurrency = PopulateTable(backupData, new Currency_SQLite().GetType(), "Currency").Cast<Currency_SQLite>().ToList();
                lstShipmentIndicator = PopulateTable(backupData, new ShipmentIndicator_SQLite().GetType(), "ShipmentIndicator").Cast<ShipmentIndicator_SQLite>().ToList();
                lstP21CloudUserDefinedField = PopulateTable(backupData, new P21CloudUserDefinedField_SQLite().GetType(), "P21CloudUserDefinedField").Cast<P21CloudUserDefinedField_SQLite>().ToList();
                lstIndependentThread = PopulateTable(backupData, new IndependentThread_SQLite().GetType(), "IndependentThread").Cast<IndependentThread_SQLite>().ToList();
                lstImporter = PopulateTable(backupData, new Importer_SQLite().GetType(), "Importer").Cast<Importer_SQLite>().ToList();
                lstUspsRole = PopulateTable(backupData, new UspsRole_SQLite().GetType(), "UspsRole").Cast<UspsRole_SQLite>().ToList();
                lstEvlaViaClass = PopulateTable(backupData, new EvlaViaClass_SQLite().GetType(), "EvlaViaClass").Cast<EvlaViaClass_SQLite>().ToList();
                lstFolder = PopulateTable(backupData, new Folder_SQLite().GetType(), "Folder").Cast<Folder_SQLite>().ToList();

                //Clear existing values in configuration db to load from the backup db
                ClearDB(connectionString, isRestoreFromCloud);

                using (var context = new ConfigContext_SQLite(connectionString))
                {                  
                    //update Currency db as per old version backup (from 3.16.30)                   
                    if (lstCurrency.Count > 0)
                    {
                        context.Currencies.RemoveRange(context.Currencies.ToList());
                        // Removing the Currency row from SQLITE_SEQUENCE lets SQLite derive the
                        // next AUTOINCREMENT value from the largest key present. SaveChanges
                        // commits the deletions before the backup currencies are added.
                        context.Database.ExecuteSqlCommand("DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'Currency';");
                        context.SaveChanges();
                        context.Currencies.AddRange(lstCurrency);
                    }

                    context.Accounts.AddRange(lstAccount);
                    context.ApiAccounts.AddRange(lstApiAccount);
                    context.FromAddCarrierAccts.AddRange(lstAccountRelation);
                    context.CarrierMatches.AddRange(lstCarrierMatch);

                    //---Adding ERP country code with duplicate check starts---
                    var existingERPCountryCodes = context.ERPCountryCodes.ToList();
                    foreach (var item in lstErpCountryCode)
                    {
                        var erpERPCountryCode = existingERPCountryCodes.Count(p => p.ERPCountryName.ToLower() == item.ERPCountryName.ToLower());
                        if (erpERPCountryCode == 0)
                        {
                            context.ERPCountryCodes.Add(item);
                        }
                    }
                    //---Adding ERP country code ends---

                    //update formula category db as per old version backup (from 3.16.30)                   
                    context.FormulaCategories.AddRange(lstFormulaCategory);

                    //update all the formulas of category Custom Field content to the category Field Content
                    //update all the formulas of category Bulk Shipment to the category Bulk Consolidation
                    //update all the formulas of category Post Voider script to the category Post Void
                    //update all the formulas of category Post Transaction script to the category Post Shipment                   
                    var updatedLstFormula = new List<Formula_SQLite>();
                    var formulaFoldersPath = new List<string>();
                    // One prefix per year from 2019 through the current year. Each begins with a
                    // double quote, so only quoted literal paths match.
                    for (int i = 2019; i <= DateTime.Now.Year; i++)
                    {
                        formulaFoldersPath.Add(string.Format(@"""C:\Program Files (x86)\EvlaVia {0}", i));
                    }
                    foreach (var formula in lstFormula)
                    {
                        // Documents are attached through this navigation list rather than added on
                        // their own. Backup documents whose Formula_Id matches no restored formula
                        // are therefore not restored.
                        formula.FormulaDocuments = new List<FormulaDocument_SQLite>();
                        if (formula.FormulaCategory_Id != null)
                        {
                            // The category comes from a query on this context, so it is tracked.
                            // Renaming its CategoryName here is written back to that category row
                            // by the final SaveChanges.
                            var formulaCategory = context.FormulaCategories.FirstOrDefault(p => p.Id == formula.FormulaCategory_Id);
                            if (formulaCategory != null)
                            {
                                // Maps older category names to current ones; names that are
                                // already current, such as "Field Content", map to the same
                                // result. Example: "Post Transaction Script" becomes
                                // "PostShipment" and the formula's ReturnFormat is set to "SQL".
                                // Names not listed pass through unchanged.
                                if (formulaCategory.CategoryName == "Custom Field Content" || formulaCategory.CategoryName == "Field Content")
                                {
                                    formulaCategory.CategoryName = "FieldContent";
                                }
                                else if (formulaCategory.CategoryName == "HTML Content")
                                {
                                    formulaCategory.CategoryName = "FieldContent";
                                    formula.ReturnFormat = "HTML";
                                }
                                else if (formulaCategory.CategoryName == "Bulk Shipment" || formulaCategory.CategoryName == "Bulk Consolidation")
                                {
                                    formulaCategory.CategoryName = "BulkConsolidation";
                                }
                                else if (formulaCategory.CategoryName == "Post Voider Script" || formulaCategory.CategoryName == "Post Void")
                                {
                                    formulaCategory.CategoryName = "PostVoid";
                                }
                                else if (formulaCategory.CategoryName == "Post Transaction Script" || formulaCategory.CategoryName == "Post Shipment")
                                {
                                    formulaCategory.CategoryName = "PostShipment";
                                    formula.ReturnFormat = "SQL";
                                }
                                else if (formulaCategory.CategoryName == "Iterated Formula")
                                {
                                    formulaCategory.CategoryName = "Iterated";
                                }
                                else if (formulaCategory.CategoryName == "Freight Payment Terms")
                                {
                                    formulaCategory.CategoryName = ConfigFormulaType.FreightPaymentTerms.ToString();
                                }
                                else if (formulaCategory.CategoryName == "Freight Charges")
                                {
                                    formulaCategory.CategoryName = ConfigFormulaType.FreightCharges.ToString();
                                }
                                else if (formulaCategory.CategoryName == "Static Values")
                                {
                                    formulaCategory.CategoryName = ConfigFormulaType.StaticValues.ToString();
                                }
                                else if (formulaCategory.CategoryName == "Document Qualifier")
                                {
                                    formulaCategory.CategoryName = EvlaViaCentralFormulaType.DocumentQualifier.ToString();
                                }
                                else if (formulaCategory.CategoryName == "Goods Consolidation")
                                {
                                    formulaCategory.CategoryName = ConsolidationFormulaType.GoodsConsolidation.ToString();
                                }
                                // The restored formula keeps its category as a name string, and
                                // its category Id link is cleared.
                                formula.FormulaCategoryType = formulaCategory.CategoryName;
                                formula.FormulaCategory_Id = null;
                            }
                        }

                        // Replaces a hard-coded install path with a call expression. For example,
                        // a literal that starts with the 2021 prefix and continues with
                        // \Scripts\x.sql" becomes SLLib.GetBasePath() + "\Scripts\x.sql". The
                        // quote at the start of the prefix turns into the closing part of the
                        // concatenation.
                        if (formula.FormulaText != null && formulaFoldersPath.Any(p => formula.FormulaText.Contains(p)))
                        {
                            foreach (var formulaPath in formulaFoldersPath)
                            {
                                formula.FormulaText = formula.FormulaText.Replace(formulaPath, @"SLLib.GetBasePath() + """);
                            }
                        }

                        // The same path replacement is applied to each document's text before the
                        // document is attached to its formula.
                        foreach (var item in lstFormulaDocument.Where(p => p.Formula_Id == formula.Id).ToList())
                        {
                            if (item.DocumentText != null && formulaFoldersPath.Any(p => item.DocumentText.Contains(p)))
                            {
                                foreach (var formulaPath in formulaFoldersPath)
                                {
                                    item.DocumentText = item.DocumentText.Replace(formulaPath, @"SLLib.GetBasePath() + """);
                                }
                            }
                            formula.FormulaDocuments.Add(item);
                        }
                    }
                    context.Formulas.AddRange(lstFormula);

                    // A cloud restore neither removes (see ClearDB) nor restores primary
                    // from-addresses, so the local primary address stays in place.
                    if (isRestoreFromCloud)
                    {
                        context.FromAddresses.AddRange(lstFromAddress.Where(p => p.IsPrimary != true).ToList());
                    }
                    else
                    {
                        context.FromAddresses.AddRange(lstFromAddress);
                    }
                    
                    context.Packages.AddRange(lstPackage);
                    context.Profiles.AddRange(lstProfile);
                    foreach (var item in lstEvlaViaSetting)
                    {
                        // A null or empty Key is stored as the empty string; Key is this table's
                        // key column in lstConfigTable.
                        if (string.IsNullOrEmpty(item.Key))
                        {
                            item.Key = "";
                        }
                    }
                    context.EvlaViaSettings.AddRange(lstEvlaViaSetting);                    
                    // Looks for the backup's primary SLC data source. When its DatabaseName
                    // differs from the SLCLive name, the connection details are replaced with the
                    // customer's current ones from the API. If the call fails or returns no
                    // message, the backup values are kept.
                    var backupPriErpDataSource = lstErpDataSource.FirstOrDefault(p => p.IsPrimary == true && p.DataSourceType == (int)ERPDataSourceType.SLC);
                    //logic if backup connection is slc live     
                    if (backupPriErpDataSource != null)
                    {
                        //&update with same updated slc live connection if backup contains slc live connection
                        if (backupPriErpDataSource.DatabaseName != SLCNewDatabaseName.SLCLive.ToString())
                        {
                            var slcERPDataSourceResponse = new ApiHelper().GetCustomerSLCERPDataSource(Config.License.CustomerId);
                            if (slcERPDataSourceResponse.IsSucceeded && slcERPDataSourceResponse.Message != null)
                            {
                                var slcERPDataSource = JsonConvert.DeserializeObject<CustomerSLCERPDataSourceModel>(slcERPDataSourceResponse.Message.ToString());
                                if (slcERPDataSource != null)
                                {
                                    backupPriErpDataSource.Server = slcERPDataSource.Server;
                                    backupPriErpDataSource.UserId = slcERPDataSource.UserId;
                                    backupPriErpDataSource.Password = slcERPDataSource.Password;
                                    backupPriErpDataSource.DatabaseName = slcERPDataSource.DatabaseName;
                                    backupPriErpDataSource.IsWindowsAuthentication = slcERPDataSource.IsWindowsAuthentication.Value;
                                }
                            }
                        }
                    }
                    else if (sLCERPConnection_SQLite != null)
                    {//backup connection is sysproee, is first restore
                        // The connection fetched before ClearDB takes the place of a primary SLC
                        // source. This SaveChanges commits everything added to the context up to
                        // this point.
                        lstErpDataSource.Add(sLCERPConnection_SQLite);
                        context.SaveChanges();
                    }

                    foreach (var item in lstCustomerReporting)
                    {
                        // Renames the old "GenerateDoc" trigger to the current ProcessDocument
                        // name.
                        if (item.TriggerEvent == "GenerateDoc")
                        {
                            item.TriggerEvent = TriggerEvent.ProcessDocument.ToString();
                        }
                    }

                    /*---Replacing http://localhost/ to http://localhost starts---*/
                    foreach (var item in lstErpDataSource)
                    {
                        if (string.IsNullOrEmpty(item.Server))
                        {
                            item.Server = "";
                        }
                        item.Server = item.Server.Trim().TrimEnd('/');
                    }
                    /*---Replacing http://localhost/ to http://localhost ends---*/

                    context.ERPDataSources.AddRange(lstErpDataSource);
                    context.TabSettings.AddRange(lstTabSetting);
                    context.AutoPickAndShips.AddRange(lstAutoPickAndShip);
                    context.CustomerReportings.AddRange(lstCustomerReporting);
                    context.EODCustomFields.AddRange(lstEODCustomField);
                    context.PopupMessages.AddRange(lstPopupMessage);
                    context.RateShopPackageTypes.AddRange(lstRateShopPackageType);
                    context.DocumentParameters.AddRange(lstDocumentParameter);
                    context.ReportDataSources.AddRange(lstReportDataSource);
                    context.ShipmentIndicators.AddRange(lstShipmentIndicator);
                    context.P21CloudUserDefinedField.AddRange(lstP21CloudUserDefinedField);                   
                    context.IndependentThreads.AddRange(lstIndependentThread);
                    context.Importers.AddRange(lstImporter);
                    context.UspsRoles.AddRange(lstUspsRole);
                    context.Folders.AddRange(lstFolder);
                    context.EvlaViaClasses.AddRange(lstEvlaViaClass);
                    // Writes all remaining additions and the category renames in one call. The
                    // country-code cleanup and the ConnectionId reset run only after that save
                    // succeeds.
                    context.SaveChanges();
                    var erpCountryCodeRepo = new ERPCountryCodeRepository_SQLite();
                    erpCountryCodeRepo.DeleteUnRelevantERPCountryCodes();
                    Config.ERP.ConnectionId = 0;
                }
            }
            catch (Exception ex) { throw ex; }
            return true;
        }
        /// <summary>
        /// Builds one object of entityType for each distinct PrimaryKey value among the records of
        /// each comma-separated table name. Example: Package records with keys "1" (three fields)
        /// and "2" (four fields) give two Package objects. A table with no records gives an empty
        /// list; callers cast the result to the concrete type.
        /// </summary>
        public List<object> PopulateTable(List<BackupData> lstBackupData, Type entityType, string tableNames)
        {
            List<object> lstObj = new List<object>();
            var tableNamesArr = tableNames.Split(',');
            for (var j = 0; j < tableNamesArr.Length; j++)
            {
                var tableName = tableNamesArr[j];
                var lstBackupDataGroupByPrimaryKey = lstBackupData.Where(t => t.TableName == tableName).ToList().GroupBy(p => p.PrimaryKey).Select(group => new { Key = group.Key, Data = group.ToList() }).ToList();
                for (int i = 0; i < lstBackupDataGroupByPrimaryKey.Count; i++)
                {
                    object obj = Activator.CreateInstance(entityType);
                    PopulateObject(lstBackupDataGroupByPrimaryKey[i].Data, obj);
                    // Type inference for old data sources runs only when the built object is an
                    // ERPDataSource.
                    if (obj is ERPDataSource)
                    {
                        AdjustERPDataSources(obj as ERPDataSource, lstBackupDataGroupByPrimaryKey[i].Data);
                    }
                    lstObj.Add(obj);
                }
            }
            return lstObj;
        }

        /// <summary>
        /// Backups that hold no DataSourceType field get a type inferred from their boolean flags,
        /// checked in this order. Primary means a primary Syspro source. Otherwise IsERP without
        /// end-of-day or post-transaction means a secondary Syspro source, IsEndOfDay means a
        /// primary SLC source, and IsPostTransactionScript means a secondary post-transaction
        /// source. Example: IsERP and IsEndOfDay both "True", IsPrimary "False" gives a primary SLC
        /// source. With no flag set, the object is left unchanged.
        /// </summary>
        private void AdjustERPDataSources(ERPDataSource erpDataSource, List<BackupData> rowData)
        {
            bool priErpIsSysproCompany = rowData.Any(p => p.FieldName == "IsPrimary" && p.FieldValue == "True");
            bool isEndOfDay = rowData.Any(p => p.FieldName == "IsEndOfDay" && p.FieldValue == "True");
            bool isPostTransactionScript = rowData.Any(p => p.FieldName == "IsPostTransactionScript" && p.FieldValue == "True");
            bool sedErpIsSysproCompany = rowData.Any(p => p.FieldName == "IsERP" && p.FieldValue == "True");
            //if dataSourseType is not null consider erp Is new version
            if (rowData.Any(p => p.FieldName == "DataSourceType"))
            {
                return;
            }

            if (priErpIsSysproCompany)
            {
                erpDataSource.DataSourceType = Convert.ToInt32(ERPDataSourceType.Syspro);
                erpDataSource.IsPrimary = true;
            }
            // if selected pri is normal Mode but sed erp is syspro company, then mark the sed erp as syspro
            else if (sedErpIsSysproCompany && !priErpIsSysproCompany && !isEndOfDay && !isPostTransactionScript)
            {
                erpDataSource.DataSourceType = Convert.ToInt32(ERPDataSourceType.Syspro);
                erpDataSource.IsPrimary = false;
            }
            else if (isEndOfDay)
            {
                erpDataSource.DataSourceType = Convert.ToInt32(ERPDataSourceType.SLC);
                erpDataSource.IsPrimary = true;
            }
            else if (isPostTransactionScript)
            {
                erpDataSource.DataSourceType = Convert.ToInt32(ERPDataSourceType.PostTransaction);
                erpDataSource.IsPrimary = false;
            }
        }
        /// <summary>
        /// Sets each record's value on the public property with the same name (matched
        /// case-sensitively); fields with no matching property are ignored. DeliveryValue and
        /// DispatchValue are renamed to Value and AltValue1 first. Because Replace works on
        /// substrings, any field name containing those words is renamed as well.
        /// </summary>
        private void PopulateObject(List<BackupData> rowData, object obj)
        {
            foreach (var item in rowData)
            {
                var fieldName = item.FieldName.Replace("DeliveryValue", "Value").Replace("DispatchValue", "AltValue1");
                //get property
                PropertyInfo prop = obj.GetType().GetProperties().FirstOrDefault(p => p.Name == fieldName);
                if (prop != null)
                {
                    // Empty text is skipped for every property type except String, so those
                    // properties keep their initial value instead of failing conversion.
                    if (item.FieldValue == "" && prop.PropertyType.Name != "String")
                    {
                        continue;
                    }

                    // Convert.ChangeType cannot turn "0" or "1" into a Boolean, so these are
                    // rewritten as "false"/"true" first. The rewrite changes the record in the
                    // caller's list.
                    if (fieldName == "IsRunning")
                    {
                        if (item.FieldValue == "0")
                        {
                            item.FieldValue = "false";
                        }
                        else if (item.FieldValue == "1")
                        {
                            item.FieldValue = "true";
                        }
                    }

                    prop.SetValue(obj, ChangeType(item.FieldValue, prop.PropertyType));
                }
            }
        }
        /// <summary>
        /// Convert.ChangeType cannot target Nullable&lt;T&gt;, so the underlying T is used instead;
        /// a null value for a nullable type is returned as null without conversion.
        /// </summary>
        private object ChangeType(object value, Type conversion)
        {
            var t = conversion;
            if (t.IsGenericType && t.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                if (value == null)
                {
                    return null;
                }
                t = Nullable.GetUnderlyingType(t);
            }
            return Convert.ChangeType(value, t);
        }
        /// <summary>
        /// Removes the rows that RestoreSqliteDB refills. Only non-IsEvlavia country codes and
        /// user-defined categories and formulas are removed, every formula document goes, and cloud
        /// restores keep primary from-addresses. Currency is handled by the caller. All deletions
        /// are saved in one SaveChanges.
        /// </summary>
        private void ClearDB(string connectionString, bool isRestoreFromCloud)
        {
            using (var context = new ConfigContext_SQLite(connectionString))
            {
                context.Accounts.RemoveRange(context.Accounts.ToList());
                context.ApiAccounts.RemoveRange(context.ApiAccounts.ToList());
                context.FromAddCarrierAccts.RemoveRange(context.FromAddCarrierAccts.ToList());
                context.CarrierMatches.RemoveRange(context.CarrierMatches.ToList());
                context.ERPCountryCodes.RemoveRange(context.ERPCountryCodes.Where(p => p.IsEvlavia != true).ToList());

                var formulaCategory = FormulaCategoryType.UserDefined.ToString();
                var formulaType = FormulaType.UserDefined.ToString();
                context.FormulaCategories.RemoveRange(context.FormulaCategories.Where(p => p.Type == formulaCategory).ToList());

                //----Dont remove except user defined formula
                context.Formulas.RemoveRange(context.Formulas.Where(p => p.FormulaType == formulaType).ToList());
                context.FormulaDocuments.RemoveRange(context.FormulaDocuments.ToList());

                if (isRestoreFromCloud)
                {
                    context.FromAddresses.RemoveRange(context.FromAddresses.Where(p => p.IsPrimary != true).ToList());
                }
                else
                {
                    context.FromAddresses.RemoveRange(context.FromAddresses.ToList());
                }

                context.Packages.RemoveRange(context.Packages.ToList());
                context.Profiles.RemoveRange(context.Profiles.ToList());
                context.EvlaViaSettings.RemoveRange(context.EvlaViaSettings.ToList());
                context.ERPDataSources.RemoveRange(context.ERPDataSources.ToList());
                context.TabSettings.RemoveRange(context.TabSettings.ToList());
                context.AutoPickAndShips.RemoveRange(context.AutoPickAndShips.ToList());
                context.CustomerReportings.RemoveRange(context.CustomerReportings.ToList());
                context.EODCustomFields.RemoveRange(context.EODCustomFields.ToList());
                context.PopupMessages.RemoveRange(context.PopupMessages.ToList());
                context.RateShopPackageTypes.RemoveRange(context.RateShopPackageTypes.ToList());
                context.DocumentParameters.RemoveRange(context.DocumentParameters.ToList());
                context.ReportDataSources.RemoveRange(context.ReportDataSources.ToList());
                context.ShipmentIndicators.RemoveRange(context.ShipmentIndicators.ToList());
                context.P21CloudUserDefinedField.RemoveRange(context.P21CloudUserDefinedField.ToList());
                context.IndependentThreads.RemoveRange(context.IndependentThreads.ToList());
                context.Importers.RemoveRange(context.Importers.ToList());
                context.UspsRoles.RemoveRange(context.UspsRoles.ToList());
                context.EvlaViaClasses.RemoveRange(context.EvlaViaClasses.ToList());
                context.Folders.RemoveRange(context.Folders.ToList());
                context.SaveChanges();

                //----Don't change the headers column counter
                context.Database.ExecuteSqlCommand(@"DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'Account';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'ApiAccount';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'FromAddCarrierAcct';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'CarrierMatch';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'FromAddress';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'Package';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'Profile';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'EvlaViaSetting';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'ERPDataSource';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'TabSetting';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'AutoPickAndShip';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'EODCustomField';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'CustomerReporting';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'DocumentParameter';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'ReportDataSource';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'FormulaDocument';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'ShipmentIndicator';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'P21CloudUserDefinedField';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'IndependentThread';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'Importer';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'UspsRole';DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'EvlaViaClass';");

            }
        }
        /// <summary>
        /// Runs the given text unchanged against the backup database; nothing is parameterised.
        /// </summary>
        public void ExecuteSQL(string SQL)
        {
            try
            {
                using (var dbConnect = new BackupContext_SQLite(ConnectionString.EvlaViaBackupEntities))
                {
                    dbConnect.Database.ExecuteSqlCommand(SQL);
                }
            }
            catch (Exception ex) { throw ex; }

        }
        /// <summary>
        /// Returns an empty list without opening the database when no file exists at
        /// SQLitePath.Backup_Destination. Otherwise it returns every backup header, newest first.
        /// </summary>
        public List<Backup_SQLite> GetAllBackups()
        {
            try
            {
                var lstBackup = new List<Backup_SQLite>();
                if (!LegacyBackupFileExists)
                {
                    return lstBackup;
                }
                using (var dbConnect = new BackupContext_SQLite(ConnectionString.EvlaViaBackupEntities))
                {
                    lstBackup = dbConnect.Backups.Select(r => r).OrderByDescending(o => o.CreatedDate).ToList();
                }
                return lstBackup;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns every field record of one backup, or an empty list when the Id has none.
        /// </summary>
        public List<BackupData_SQLite> GetBackupDataByBackupId(long backupId)
        {
            List<BackupData_SQLite> backupdata = new List<BackupData_SQLite>();
            try
            {
                using (var dbConnect = new BackupContext_SQLite(ConnectionString.EvlaViaBackupEntities))
                {
                    backupdata = dbConnect.BackupDatas.Where(p => p.Backup_Id == backupId).ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return backupdata;
        }

        /// <summary>
        /// Removes the field records before the header, as two separate statements that are not in
        /// one transaction. The Id is a long, so the concatenated SQL holds only digits.
        /// </summary>
        public void DeleteBackup(long BackupId)
        {
            try
            {
                using (var dbConnect = new BackupContext_SQLite(ConnectionString.EvlaViaBackupEntities))
                {
                    dbConnect.Database.ExecuteSqlCommand("Delete from BackupData Where Backup_Id=" + BackupId.ToString());
                    dbConnect.Database.ExecuteSqlCommand("Delete from Backup Where Id=" + BackupId.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Backup_SQLite GetBackupByName(string backupName, string version)
        {
            try
            {
                using (var dbConnect = new BackupContext_SQLite(ConnectionString.EvlaViaBackupEntities))
                {
                    // Matches any name containing backupName with exactly this version, and
                    // returns the newest match or null when none exists.
                    return dbConnect.Backups.OrderByDescending(p => p.CreatedDate).FirstOrDefault(p => p.Name.Contains(backupName) && p.Version == version);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks the file system each time it is read; nothing is cached.
        /// </summary>
        public static bool LegacyBackupFileExists => File.Exists(SQLitePath.Backup_Destination);
    }
}
