#region

using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using EvlaVia.Common;
using Microsoft.Data.SqlClient;

#endregion

namespace EvlaVia.Configuration.Repository
{
    public partial class BackupRestoreRepository
    {
        /// <summary>
        /// Restore SQLLite file.
        /// </summary>
        /// <param name="connectionString">Connection used to restore data.</param>
        /// <param name="backupData">Backup data.</param>
        public bool RestoreSqliteDB(string connectionString, List<BackupData> backupData, bool isRestoreFromCloud = false, Action<int, string> reportProgress = null)
        {
            var onProgress = reportProgress ?? ((_, __) => { });

            try
            {
                List<Account> accounts = new List<Account>();
                List<ApiAccount> apiAccounts = new List<ApiAccount>();
                List<FromAddCarrierAcct> fromAddCarrierAccts = new List<FromAddCarrierAcct>();
                List<CarrierMatch> carrierMatches = new List<CarrierMatch>();
                List<ERPCountryCode> erpCountryCodes = new List<ERPCountryCode>();
                List<FormulaCategory> formulaCategories = new List<FormulaCategory>();
                List<Formula> formulas = new List<Formula>();
                List<FormulaDocument> formulaDocuments = new List<FormulaDocument>();
                List<FromAddress> fromAddresses = new List<FromAddress>();
                List<Package> packages = new List<Package>();
                List<Profile> profiles = new List<Profile>();
                List<EvlaViaSetting> slcSettings = new List<EvlaViaSetting>();
                List<ERPDataSource> erpDataSources = new List<ERPDataSource>();
                List<TabSetting> tabSettings = new List<TabSetting>();
                List<AutoPickAndShip> autoPickAndShips = new List<AutoPickAndShip>();
                List<CustomerReporting> customerReportings = new List<CustomerReporting>();
                List<EODCustomField> eodCustomFields = new List<EODCustomField>();
                List<PopupMessage> popupMessages = new List<PopupMessage>();
                List<RateShopPackageType> rateShopPackageTypes = new List<RateShopPackageType>();
                List<DocumentParameter> documentParameters = new List<DocumentParameter>();
                List<ReportDataSource> reportDataSources = new List<ReportDataSource>();
                List<Currency> currencies = new List<Currency>();
                List<ShipmentIndicator> shipmentIndicators = new List<ShipmentIndicator>();
                List<P21CloudUserDefinedField> p21CloudUserDefinedFields = new List<P21CloudUserDefinedField>();
                List<IndependentThread> independentThreads = new List<IndependentThread>();
                List<Importer> importers = new List<Importer>();
                List<UspsRole> uspsRoles = new List<UspsRole>();
                List<EvlaViaClass> evlaViaClasses = new List<EvlaViaClass>();
                List<Folder> folders = new List<Folder>();

                #region read backupdata

                onProgress(0, "Reading backup contents");

                accounts = PopulateTable(backupData, new Account().GetType(), "Account").Cast<Account>().ToList();
                apiAccounts = PopulateTable(backupData, new ApiAccount().GetType(), "ApiAccount").Cast<ApiAccount>().ToList();
                fromAddCarrierAccts = PopulateTable(backupData, new FromAddCarrierAcct().GetType(), "FromAddCarrierAcct").Cast<FromAddCarrierAcct>().ToList();
                carrierMatches = PopulateTable(backupData, new CarrierMatch().GetType(), "CarrierMatch").Cast<CarrierMatch>().ToList();
                erpCountryCodes = PopulateTable(backupData, new ERPCountryCode().GetType(), "ERPCountryCode").Cast<ERPCountryCode>().Where(x => x.CountryName != "China").ToList();
                formulaCategories = PopulateTable(backupData, new FormulaCategory().GetType(), "FormulaCategory").Cast<FormulaCategory>().ToList();
                formulas = PopulateTable(backupData, new Formula().GetType(), "Formula").Cast<Formula>().ToList();
                formulaDocuments = PopulateTable(backupData, new FormulaDocument().GetType(), "FormulaDocument").Cast<FormulaDocument>().ToList();
                fromAddresses = PopulateTable(backupData, new FromAddress().GetType(), "FromAddress").Cast<FromAddress>().ToList();
                packages = PopulateTable(backupData, new Package().GetType(), "Package").Cast<Package>().ToList();
                profiles = PopulateTable(backupData, new Profile().GetType(), "Profile").Cast<Profile>().ToList();
                slcSettings = PopulateTable(backupData, new EvlaViaSetting().GetType(), "EvlaViaSetting").Cast<EvlaViaSetting>().ToList();
                erpDataSources = PopulateTable(backupData, new ERPDataSource().GetType(), "ERPDataSource,SysproConnection").Cast<ERPDataSource>().Where(s => s.Type_Id == (int)ERPDataSourceType.ERP).ToList();
                tabSettings = PopulateTable(backupData, new TabSetting().GetType(), "TabSetting").Cast<TabSetting>().ToList();
                autoPickAndShips = PopulateTable(backupData, new AutoPickAndShip().GetType(), "AutoPickAndShip").Cast<AutoPickAndShip>().ToList();
                customerReportings = PopulateTable(backupData, new CustomerReporting().GetType(), "CustomerReporting").Cast<CustomerReporting>().ToList();
                documentParameters = PopulateTable(backupData, new DocumentParameter().GetType(), "DocumentParameter").Cast<DocumentParameter>().ToList();
                reportDataSources = PopulateTable(backupData, new ReportDataSource().GetType(), "ReportDataSource").Cast<ReportDataSource>().ToList();
                eodCustomFields = PopulateTable(backupData, new EODCustomField().GetType(), "EODCustomField").Cast<EODCustomField>().ToList();
                popupMessages = PopulateTable(backupData, new PopupMessage().GetType(), "PopupMessage").Cast<PopupMessage>().ToList();
                rateShopPackageTypes = PopulateTable(backupData, new RateShopPackageType().GetType(), "RateShopPackageType").Cast<RateShopPackageType>().ToList();
                currencies = PopulateTable(backupData, new Currency().GetType(), "Currency").Cast<Currency>().ToList();
                shipmentIndicators = PopulateTable(backupData, new ShipmentIndicator().GetType(), "ShipmentIndicator").Cast<ShipmentIndicator>().ToList();
                p21CloudUserDefinedFields = PopulateTable(backupData, new P21CloudUserDefinedField().GetType(), "P21CloudUserDefinedField").Cast<P21CloudUserDefinedField>().ToList();
                independentThreads = PopulateTable(backupData, new IndependentThread().GetType(), "IndependentThread").Cast<IndependentThread>().ToList();
                importers = PopulateTable(backupData, new Importer().GetType(), "Importer").Cast<Importer>().ToList();
                uspsRoles = PopulateTable(backupData, new UspsRole().GetType(), "UspsRole").Cast<UspsRole>().ToList();
                evlaViaClasses = PopulateTable(backupData, new EvlaViaClass().GetType(), "EvlaViaClass").Cast<EvlaViaClass>().ToList();
                folders = PopulateTable(backupData, new Folder().GetType(), "Folder").Cast<Folder>().ToList();

                #endregion

                onProgress(10, "Clearing current configuration");
                ClearDB(connectionString, isRestoreFromCloud);

                onProgress(30, "Preparing configuration records");
                using (var context = new EvlaViaDBContext(connectionString))
                {
                    context.Configuration.AutoDetectChangesEnabled = false;

                    #region Currency need to copy id too

                    if (currencies.Count > 0)
                    {
                        context.Currencies.RemoveRange(context.Currencies.ToList());
                        context.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Currency', RESEED, 0);");
                        context.SaveChanges();
                        context.Currencies.AddRange(currencies);
                    }

                    #endregion

                    foreach (var account in accounts)
                    {
                        account.PCId = null;
                        account.SiteId = null;
                        account.CompanyId = null;
                        account.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            account.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            account.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            account.CompanyId = Config.License.CompanyId; ;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            account.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        account.CreatedDate = account.UpdatedDate = DateTime.UtcNow;
                        account.CreatedByPC = account.UpdatedByPC = Config.License.CustomerPC.Id;
                    }

                    context.Accounts.AddRange(accounts);

                    foreach (var apiAccount in apiAccounts)
                    {
                        apiAccount.PCId = null;
                        apiAccount.SiteId = null;
                        apiAccount.CompanyId = null;
                        apiAccount.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            apiAccount.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            apiAccount.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            apiAccount.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            apiAccount.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        apiAccount.CreatedDate = apiAccount.UpdatedDate = DateTime.UtcNow;
                        apiAccount.CreatedByPC = apiAccount.UpdatedByPC = Config.License.CustomerPC.Id;
                    }

                    context.ApiAccounts.AddRange(apiAccounts);

                    foreach (var fromAddCarrierAcct in fromAddCarrierAccts)
                    {
                        fromAddCarrierAcct.PCId = null;
                        fromAddCarrierAcct.SiteId = null;
                        fromAddCarrierAcct.CompanyId = null;
                        fromAddCarrierAcct.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            fromAddCarrierAcct.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            fromAddCarrierAcct.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            fromAddCarrierAcct.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            fromAddCarrierAcct.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        fromAddCarrierAcct.CreatedDate = fromAddCarrierAcct.UpdatedDate = DateTime.UtcNow;
                        fromAddCarrierAcct.CreatedByPC = fromAddCarrierAcct.UpdatedByPC = Config.License.CustomerPC.Id;
                    }

                    context.FromAddCarrierAccts.AddRange(fromAddCarrierAccts);

                    foreach (var carrierMatch in carrierMatches)
                    {
                        carrierMatch.PCId = null;
                        carrierMatch.SiteId = null;
                        carrierMatch.CompanyId = null;
                        carrierMatch.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            carrierMatch.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            carrierMatch.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            carrierMatch.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            carrierMatch.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        carrierMatch.CreatedDate = carrierMatch.UpdatedDate = DateTime.UtcNow;
                        carrierMatch.CreatedByPC = carrierMatch.UpdatedByPC = Config.License.CustomerPC.Id;
                    }

                    context.CarrierMatches.AddRange(carrierMatches);

                    #region ERP country Code need to copy id too

                    var existing = from erpCountryCode in context.ERPCountryCodes select erpCountryCode;

                    if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    {
                        existing = existing.Where(p => p.PCId == Config.License.CustomerPC.Id);
                    }
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    {
                        existing = existing.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                    }
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    {
                        existing = existing.Where(p => p.CompanyId == Config.License.CompanyId);
                    }
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    {
                        existing = existing.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                    }


                    var existingRecords = existing.ToList();

                    foreach (var erpCountryCode in erpCountryCodes)
                    {
                        if (existingRecords.Count(x => x.CountryName.ToLower().Trim() == erpCountryCode.CountryName.ToLower().Trim() && x.ERPCountryName == erpCountryCode.ERPCountryName && x.CountryISOCode.ToLower() == erpCountryCode.CountryISOCode?.ToLower()) == 0)
                        {
                            erpCountryCode.PCId = null;
                            erpCountryCode.SiteId = null;
                            erpCountryCode.CompanyId = null;
                            erpCountryCode.GroupId = null;

                            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                            {
                                erpCountryCode.PCId = Config.License.CustomerPC.Id;
                            }
                            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                            {
                                erpCountryCode.SiteId = Config.License.CustomerPC.CustomerSiteId;
                            }
                            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                            {
                                erpCountryCode.CompanyId = Config.License.CompanyId;
                            }
                            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                            {
                                erpCountryCode.GroupId = Config.License.CustomerPC.GroupId;
                            }
                            erpCountryCode.CreatedDate = erpCountryCode.UpdatedDate = DateTime.UtcNow;
                            erpCountryCode.CreatedByPC = erpCountryCode.UpdatedByPC = Config.License.CustomerPC.Id;
                            context.ERPCountryCodes.Add(erpCountryCode);
                        }
                    }

                    #endregion

                    foreach (var formulaCategory in formulaCategories)
                    {
                        formulaCategory.PCId = null;
                        formulaCategory.SiteId = null;
                        formulaCategory.CompanyId = null;
                        formulaCategory.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            formulaCategory.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            formulaCategory.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            formulaCategory.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            formulaCategory.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        formulaCategory.CreatedDate = formulaCategory.UpdatedDate = DateTime.UtcNow;
                        formulaCategory.CreatedByPC = formulaCategory.UpdatedByPC = Config.License.CustomerPC.Id;


                    }

                    context.FormulaCategories.AddRange(formulaCategories);

                    List<string> oldLocations = new List<string>();
                    for (int year = 2019; year <= DateTime.Now.Year; year++)
                    {
                        oldLocations.Add($"\"C:\\Program Files (x86)\\EvlaVia {year}");
                    }

                    var categoryDict = new Dictionary<int, FormulaCategory>();

                    foreach (var category in context.FormulaCategories.ToList())
                    {
                        if (!categoryDict.ContainsKey(category.Id))
                        {
                            categoryDict.Add(category.Id, category);
                        }
                    }

                    ILookup<int?, FormulaDocument> lookupDocs = formulaDocuments.ToLookup(d => d.Formula_Id);
                    foreach (var formula in formulas)
                    {
                        formula.PCId = null;
                        formula.SiteId = null;
                        formula.CompanyId = null;
                        formula.GroupId = null;
                        if (string.IsNullOrWhiteSpace(formula.DataType))
                        {
                            formula.DataType = "String";
                        }

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            formula.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            formula.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            formula.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            formula.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        formula.CreatedDate = formula.UpdatedDate = DateTime.UtcNow;
                        formula.CreatedByPC = formula.UpdatedByPC = Config.License.CustomerPC.Id;

                        formula.FormulaDocuments = new List<FormulaDocument>();

                        if (formula.FormulaCategory_Id.HasValue)
                        {
                            categoryDict.TryGetValue(formula.FormulaCategory_Id.Value, out FormulaCategory category);
                            if (category != null)
                            {
                                if (category.CategoryName == "Custom Field Content" || category.CategoryName == "Field Content")
                                {
                                    category.CategoryName = "FieldContent";
                                }
                                else if (category.CategoryName == "HTML Content")
                                {
                                    category.CategoryName = "FieldContent";
                                    formula.ReturnFormat = "HTML";
                                }
                                else if (category.CategoryName == "Bulk Shipment" || category.CategoryName == "Bulk Consolidation")
                                {
                                    category.CategoryName = "BulkConsolidation";
                                }
                                else if (category.CategoryName == "Post Voider Script" || category.CategoryName == "Post Void")
                                {
                                    category.CategoryName = "PostVoid";
                                }
                                else if (category.CategoryName == "Post Transaction Script" || category.CategoryName == "Post Shipment")
                                {
                                    category.CategoryName = "PostShipment";
                                    formula.ReturnFormat = "SQL";
                                }
                                else if (category.CategoryName == "Iterated Formula")
                                {
                                    category.CategoryName = "Iterated";
                                }
                                else if (category.CategoryName == "Freight Payment Terms")
                                {
                                    category.CategoryName = ConfigFormulaType.FreightPaymentTerms.ToString();
                                }
                                else if (category.CategoryName == "Freight Charges")
                                {
                                    category.CategoryName = ConfigFormulaType.FreightCharges.ToString();
                                }
                                else if (category.CategoryName == "Static Values")
                                {
                                    category.CategoryName = ConfigFormulaType.StaticValues.ToString();
                                }
                                else if (category.CategoryName == "Document Qualifier")
                                {
                                    category.CategoryName = EvlaViaCentralFormulaType.ShipDocs.ToString();
                                }
                                else if (category.CategoryName == "Goods Consolidation")
                                {
                                    category.CategoryName = ConsolidationFormulaType.GoodsConsolidation.ToString();
                                }

                                formula.FormulaCategoryType = category.CategoryName;
                                formula.FormulaCategory_Id = null;
                            }
                        }

                        if (formula.FormulaText != null && oldLocations.Any(l => formula.FormulaText.Contains(l)))
                        {
                            foreach (var location in oldLocations)
                            {
                                formula.FormulaText = formula.FormulaText.Replace(location, "SLLib.GetBasePath() + \"");
                            }
                        }

                        foreach (var document in lookupDocs[formula.Id].ToList())
                        {
                            if (document.DocumentText != null && oldLocations.Any(l => document.DocumentText.Contains(l)))
                            {
                                foreach (var location in oldLocations)
                                {
                                    document.DocumentText = document.DocumentText.Replace(location, "SLLib.GetBasePath() + \"");
                                }
                            }

                            document.PCId = null;
                            document.SiteId = null;
                            document.CompanyId = null;
                            document.GroupId = null;

                            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                            {
                                document.PCId = Config.License.CustomerPC.Id;
                            }
                            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                            {
                                document.SiteId = Config.License.CustomerPC.CustomerSiteId;
                            }
                            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                            {
                                document.CompanyId = Config.License.CompanyId;
                            }
                            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                            {
                                document.GroupId = Config.License.CustomerPC.GroupId;
                            }
                            document.CreatedDate = document.UpdatedDate = DateTime.UtcNow;
                            document.CreatedByPC = document.UpdatedByPC = Config.License.CustomerPC.Id;

                            formula.FormulaDocuments.Add(document);
                        }
                    }

                    context.Formulas.AddRange(formulas);

                    foreach (var fromAddress in fromAddresses)
                    {
                        fromAddress.PCId = null;
                        fromAddress.SiteId = null;
                        fromAddress.CompanyId = null;
                        fromAddress.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            fromAddress.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            fromAddress.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            fromAddress.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            fromAddress.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        fromAddress.CreatedDate = fromAddress.UpdatedDate = DateTime.UtcNow;
                        fromAddress.CreatedByPC = fromAddress.UpdatedByPC = Config.License.CustomerPC.Id;
                    }

                    if (isRestoreFromCloud)
                    {
                        context.FromAddresses.AddRange(fromAddresses.Where(f => !string.IsNullOrWhiteSpace(f.Name)).ToList());
                    }
                    else
                    {
                        context.FromAddresses.AddRange(fromAddresses);
                    }

                    foreach (var pack in packages)
                    {
                        pack.PCId = null;
                        pack.SiteId = null;
                        pack.CompanyId = null;
                        pack.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            pack.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            pack.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            pack.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            pack.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        pack.CreatedDate = pack.UpdatedDate = DateTime.UtcNow;
                        pack.CreatedByPC = pack.UpdatedByPC = Config.License.CustomerPC.Id;
                    }

                    context.Packages.AddRange(packages);

                    foreach (var profile in profiles)
                    {
                        profile.PCId = null;
                        profile.SiteId = null;
                        profile.CompanyId = null;
                        profile.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            profile.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            profile.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            profile.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            profile.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        profile.CreatedDate = profile.UpdatedDate = DateTime.UtcNow;
                        profile.CreatedByPC = profile.UpdatedByPC = Config.License.CustomerPC.Id;
                    }

                    context.Profiles.AddRange(profiles);

                    foreach (var slcSetting in slcSettings)
                    {
                        if (string.IsNullOrEmpty(slcSetting.Key))
                        {
                            slcSetting.Key = "";
                        }

                        slcSetting.PCId = null;
                        slcSetting.SiteId = null;
                        slcSetting.CompanyId = null;
                        slcSetting.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            slcSetting.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            slcSetting.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            slcSetting.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            slcSetting.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        slcSetting.CreatedDate = slcSetting.UpdatedDate = DateTime.UtcNow;
                        slcSetting.CreatedByPC = slcSetting.UpdatedByPC = Config.License.CustomerPC.Id;
                    }

                    context.SLCSettings.AddRange(slcSettings);

                    foreach (var customerReporting in customerReportings)
                    {
                        if (customerReporting.TriggerEvent == "GenerateDoc")
                        {
                            customerReporting.TriggerEvent = TriggerEvent.ProcessDocument.ToString();
                        }
                        customerReporting.PCId = null;
                        customerReporting.SiteId = null;
                        customerReporting.CompanyId = null;
                        customerReporting.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            customerReporting.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            customerReporting.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            customerReporting.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            customerReporting.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        customerReporting.CreatedDate = customerReporting.UpdatedDate = DateTime.UtcNow;
                        customerReporting.CreatedByPC = customerReporting.UpdatedByPC = Config.License.CustomerPC.Id;
                    }

                    context.CustomerReportings.AddRange(customerReportings);

                    foreach (var erpDataSource in erpDataSources)
                    {
                        if (string.IsNullOrEmpty(erpDataSource.Server))
                        {
                            erpDataSource.Server = "";
                        }
                        erpDataSource.Server = erpDataSource.Server.Trim().TrimEnd('/');

                        erpDataSource.PCId = null;
                        erpDataSource.SiteId = null;
                        erpDataSource.CompanyId = null;
                        erpDataSource.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            erpDataSource.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            erpDataSource.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            erpDataSource.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            erpDataSource.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        erpDataSource.CreatedDate = erpDataSource.UpdatedDate = DateTime.UtcNow;
                        erpDataSource.CreatedByPC = erpDataSource.UpdatedByPC = Config.License.CustomerPC.Id;
                    }

                    var oldIds = erpDataSources.Select(s => (long)s.Id).ToList();

                    context.ERPDataSources.AddRange(erpDataSources);
                    context.TabSettings.AddRange(tabSettings);

                    foreach (var autoPickAndShip in autoPickAndShips)
                    {
                        autoPickAndShip.PCId = null;
                        autoPickAndShip.SiteId = null;
                        autoPickAndShip.CompanyId = null;
                        autoPickAndShip.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            autoPickAndShip.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            autoPickAndShip.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            autoPickAndShip.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            autoPickAndShip.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        autoPickAndShip.CreatedDate = autoPickAndShip.UpdatedDate = DateTime.UtcNow;
                        autoPickAndShip.CreatedByPC = autoPickAndShip.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.AutoPickAndShips.AddRange(autoPickAndShips);
                    foreach (var eodCustomField in eodCustomFields)
                    {
                        eodCustomField.PCId = null;
                        eodCustomField.SiteId = null;
                        eodCustomField.CompanyId = null;
                        eodCustomField.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            eodCustomField.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            eodCustomField.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            eodCustomField.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            eodCustomField.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        eodCustomField.CreatedDate = eodCustomField.UpdatedDate = DateTime.UtcNow;
                        eodCustomField.CreatedByPC = eodCustomField.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.EODCustomFields.AddRange(eodCustomFields);
                    foreach (var popupMessage in popupMessages)
                    {
                        popupMessage.PCId = null;
                        popupMessage.SiteId = null;
                        popupMessage.CompanyId = null;
                        popupMessage.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            popupMessage.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            popupMessage.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            popupMessage.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            popupMessage.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        popupMessage.CreatedDate = popupMessage.UpdatedDate = DateTime.UtcNow;
                        popupMessage.CreatedByPC = popupMessage.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.PopupMessages.AddRange(popupMessages);
                    foreach (var rateShopPackageType in rateShopPackageTypes)
                    {
                        rateShopPackageType.PCId = null;
                        rateShopPackageType.SiteId = null;
                        rateShopPackageType.CompanyId = null;
                        rateShopPackageType.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            rateShopPackageType.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            rateShopPackageType.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            rateShopPackageType.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            rateShopPackageType.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        rateShopPackageType.CreatedDate = rateShopPackageType.UpdatedDate = DateTime.UtcNow;
                        rateShopPackageType.CreatedByPC = rateShopPackageType.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.RateShopPackageTypes.AddRange(rateShopPackageTypes);
                    foreach (var documentParameter in documentParameters)
                    {
                        documentParameter.PCId = null;
                        documentParameter.SiteId = null;
                        documentParameter.CompanyId = null;
                        documentParameter.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            documentParameter.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            documentParameter.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            documentParameter.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            documentParameter.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        documentParameter.CreatedDate = documentParameter.UpdatedDate = DateTime.UtcNow;
                        documentParameter.CreatedByPC = documentParameter.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.DocumentParameters.AddRange(documentParameters);
                    foreach (var reportDataSource in reportDataSources)
                    {
                        reportDataSource.PCId = null;
                        reportDataSource.SiteId = null;
                        reportDataSource.CompanyId = null;
                        reportDataSource.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            reportDataSource.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            reportDataSource.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            reportDataSource.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            reportDataSource.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        reportDataSource.CreatedDate = reportDataSource.UpdatedDate = DateTime.UtcNow;
                        reportDataSource.CreatedByPC = reportDataSource.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.ReportDataSources.AddRange(reportDataSources);
                    foreach (var shipmentIndicator in shipmentIndicators)
                    {
                        shipmentIndicator.PCId = null;
                        shipmentIndicator.SiteId = null;
                        shipmentIndicator.CompanyId = null;
                        shipmentIndicator.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            shipmentIndicator.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            shipmentIndicator.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            shipmentIndicator.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            shipmentIndicator.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        shipmentIndicator.CreatedDate = shipmentIndicator.UpdatedDate = DateTime.UtcNow;
                        shipmentIndicator.CreatedByPC = shipmentIndicator.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.ShipmentIndicators.AddRange(shipmentIndicators);
                    foreach (var p21CloudUserDefinedField in p21CloudUserDefinedFields)
                    {
                        p21CloudUserDefinedField.PCId = null;
                        p21CloudUserDefinedField.SiteId = null;
                        p21CloudUserDefinedField.CompanyId = null;
                        p21CloudUserDefinedField.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            p21CloudUserDefinedField.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            p21CloudUserDefinedField.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            p21CloudUserDefinedField.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            p21CloudUserDefinedField.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        p21CloudUserDefinedField.CreatedDate = p21CloudUserDefinedField.UpdatedDate = DateTime.UtcNow;
                        p21CloudUserDefinedField.CreatedByPC = p21CloudUserDefinedField.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.P21CloudUserDefinedField.AddRange(p21CloudUserDefinedFields);
                    foreach (var independentThread in independentThreads)
                    {
                        independentThread.PCId = null;
                        independentThread.SiteId = null;
                        independentThread.CompanyId = null;
                        independentThread.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            independentThread.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            independentThread.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            independentThread.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            independentThread.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        independentThread.CreatedDate = independentThread.UpdatedDate = DateTime.UtcNow;
                        independentThread.CreatedByPC = independentThread.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.IndependentThreads.AddRange(independentThreads);
                    foreach (var importer in importers)
                    {
                        importer.PCId = null;
                        importer.SiteId = null;
                        importer.CompanyId = null;
                        importer.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            importer.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            importer.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            importer.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            importer.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        importer.CreatedDate = importer.UpdatedDate = DateTime.UtcNow;
                        importer.CreatedByPC = importer.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.Importers.AddRange(importers);
                    foreach (var uspsRole in uspsRoles)
                    {
                        uspsRole.PCId = null;
                        uspsRole.SiteId = null;
                        uspsRole.CompanyId = null;
                        uspsRole.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            uspsRole.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            uspsRole.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            uspsRole.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            uspsRole.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        uspsRole.CreatedDate = uspsRole.UpdatedDate = DateTime.UtcNow;
                        uspsRole.CreatedByPC = uspsRole.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.UspsRoles.AddRange(uspsRoles);
                    foreach (var evlaViaClass in evlaViaClasses)
                    {
                        evlaViaClass.PCId = null;
                        evlaViaClass.SiteId = null;
                        evlaViaClass.CompanyId = null;
                        evlaViaClass.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            evlaViaClass.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            evlaViaClass.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            evlaViaClass.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            evlaViaClass.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        evlaViaClass.CreatedDate = evlaViaClass.UpdatedDate = DateTime.UtcNow;
                        evlaViaClass.CreatedByPC = evlaViaClass.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.EvlaViaClasses.AddRange(evlaViaClasses);
                    foreach (var folder in folders)
                    {
                        folder.PCId = null;
                        folder.SiteId = null;
                        folder.CompanyId = null;
                        folder.GroupId = null;

                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        {
                            folder.PCId = Config.License.CustomerPC.Id;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        {
                            folder.SiteId = Config.License.CustomerPC.CustomerSiteId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        {
                            folder.CompanyId = Config.License.CompanyId;
                        }
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        {
                            folder.GroupId = Config.License.CustomerPC.GroupId;
                        }
                        folder.CreatedDate = folder.UpdatedDate = DateTime.UtcNow;
                        folder.CreatedByPC = folder.UpdatedByPC = Config.License.CustomerPC.Id;
                    }
                    context.Folders.AddRange(folders);

                    onProgress(45, "Saving restored configuration");
                    context.Configuration.AutoDetectChangesEnabled = true;
                    context.SaveChanges();

                    Config.RemapDataSourceReferences(context, oldIds, erpDataSources, formulas, reportDataSources);

                    onProgress(60, "Tidying up country codes");
                    ERPCountryCodeRepository erpRepo = new ERPCountryCodeRepository();
                    erpRepo.DeleteUnRelevantERPCountryCodes();
                    Config.ERP.ConnectionId = 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }
    }
}
