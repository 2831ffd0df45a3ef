#region Imports

using EvlaVia.Common;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;

#endregion

namespace EvlaVia.Configuration
{
    public static partial class Config
    {
        public static void SaveSettingsByMode(string selectedMode, bool isDeleteExistingSettings, int selectedGroupId)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                string formulaCategory = Common.Enums.FormulaCategoryType.UserDefined.ToString();
                string formulaType = Common.Enums.FormulaType.UserDefined.ToString();

                if (isDeleteExistingSettings)
                {
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        context.Accounts.RemoveRange(context.Accounts.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.ApiAccounts.RemoveRange(context.ApiAccounts.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.FromAddCarrierAccts.RemoveRange(context.FromAddCarrierAccts.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.CarrierMatches.RemoveRange(context.CarrierMatches.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.ERPCountryCodes.RemoveRange(context.ERPCountryCodes.Where(p => p.PCId == License.CustomerPC.Id && p.IsEvlavia != true).ToList());
                        context.FormulaCategories.RemoveRange(context.FormulaCategories.Where(p => p.PCId == License.CustomerPC.Id && p.Type == formulaCategory).ToList());
                        context.Formulas.RemoveRange(context.Formulas.Where(p => p.PCId == License.CustomerPC.Id && p.FormulaType == formulaType).ToList());
                        context.FormulaDocuments.RemoveRange(context.FormulaDocuments.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.FromAddresses.RemoveRange(context.FromAddresses.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.Packages.RemoveRange(context.Packages.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.Profiles.RemoveRange(context.Profiles.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.SLCSettings.RemoveRange(context.SLCSettings.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.ERPDataSources.RemoveRange(context.ERPDataSources.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.AutoPickAndShips.RemoveRange(context.AutoPickAndShips.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.CustomerReportings.RemoveRange(context.CustomerReportings.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.EODCustomFields.RemoveRange(context.EODCustomFields.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.PopupMessages.RemoveRange(context.PopupMessages.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.RateShopPackageTypes.RemoveRange(context.RateShopPackageTypes.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.DocumentParameters.RemoveRange(context.DocumentParameters.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.ReportDataSources.RemoveRange(context.ReportDataSources.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.ShipmentIndicators.RemoveRange(context.ShipmentIndicators.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.P21CloudUserDefinedField.RemoveRange(context.P21CloudUserDefinedField.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.IndependentThreads.RemoveRange(context.IndependentThreads.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.Importers.RemoveRange(context.Importers.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.UspsRoles.RemoveRange(context.UspsRoles.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                        context.EvlaViaClasses.RemoveRange(context.EvlaViaClasses.Where(p => p.PCId == License.CustomerPC.Id).ToList());
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        context.Accounts.RemoveRange(context.Accounts.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.ApiAccounts.RemoveRange(context.ApiAccounts.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.FromAddCarrierAccts.RemoveRange(context.FromAddCarrierAccts.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.CarrierMatches.RemoveRange(context.CarrierMatches.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.ERPCountryCodes.RemoveRange(context.ERPCountryCodes.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId && p.IsEvlavia != true).ToList());
                        context.FormulaCategories.RemoveRange(context.FormulaCategories.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId && p.Type == formulaCategory).ToList());
                        context.Formulas.RemoveRange(context.Formulas.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId && p.FormulaType == formulaType).ToList());
                        context.FormulaDocuments.RemoveRange(context.FormulaDocuments.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.FromAddresses.RemoveRange(context.FromAddresses.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.Packages.RemoveRange(context.Packages.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.Profiles.RemoveRange(context.Profiles.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.SLCSettings.RemoveRange(context.SLCSettings.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.ERPDataSources.RemoveRange(context.ERPDataSources.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.AutoPickAndShips.RemoveRange(context.AutoPickAndShips.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.CustomerReportings.RemoveRange(context.CustomerReportings.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.EODCustomFields.RemoveRange(context.EODCustomFields.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.PopupMessages.RemoveRange(context.PopupMessages.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.RateShopPackageTypes.RemoveRange(context.RateShopPackageTypes.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.DocumentParameters.RemoveRange(context.DocumentParameters.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.ReportDataSources.RemoveRange(context.ReportDataSources.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.ShipmentIndicators.RemoveRange(context.ShipmentIndicators.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.P21CloudUserDefinedField.RemoveRange(context.P21CloudUserDefinedField.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.IndependentThreads.RemoveRange(context.IndependentThreads.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.Importers.RemoveRange(context.Importers.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.UspsRoles.RemoveRange(context.UspsRoles.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                        context.EvlaViaClasses.RemoveRange(context.EvlaViaClasses.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList());
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        context.Accounts.RemoveRange(context.Accounts.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.ApiAccounts.RemoveRange(context.ApiAccounts.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.FromAddCarrierAccts.RemoveRange(context.FromAddCarrierAccts.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.CarrierMatches.RemoveRange(context.CarrierMatches.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.ERPCountryCodes.RemoveRange(context.ERPCountryCodes.Where(p => p.CompanyId == License.CompanyId && p.IsEvlavia != true).ToList());
                        context.FormulaCategories.RemoveRange(context.FormulaCategories.Where(p => p.CompanyId == License.CompanyId && p.Type == formulaCategory).ToList());
                        context.Formulas.RemoveRange(context.Formulas.Where(p => p.CompanyId == License.CompanyId && p.FormulaType == formulaType).ToList());
                        context.FormulaDocuments.RemoveRange(context.FormulaDocuments.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.FromAddresses.RemoveRange(context.FromAddresses.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.Packages.RemoveRange(context.Packages.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.Profiles.RemoveRange(context.Profiles.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.SLCSettings.RemoveRange(context.SLCSettings.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.ERPDataSources.RemoveRange(context.ERPDataSources.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.AutoPickAndShips.RemoveRange(context.AutoPickAndShips.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.CustomerReportings.RemoveRange(context.CustomerReportings.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.EODCustomFields.RemoveRange(context.EODCustomFields.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.PopupMessages.RemoveRange(context.PopupMessages.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.RateShopPackageTypes.RemoveRange(context.RateShopPackageTypes.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.DocumentParameters.RemoveRange(context.DocumentParameters.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.ReportDataSources.RemoveRange(context.ReportDataSources.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.ShipmentIndicators.RemoveRange(context.ShipmentIndicators.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.P21CloudUserDefinedField.RemoveRange(context.P21CloudUserDefinedField.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.IndependentThreads.RemoveRange(context.IndependentThreads.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.Importers.RemoveRange(context.Importers.Where(p => p.CompanyId == License.CompanyId).ToList());
                        context.EvlaViaClasses.RemoveRange(context.EvlaViaClasses.Where(p => p.CompanyId == License.CompanyId).ToList());
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        context.Accounts.RemoveRange(context.Accounts.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.ApiAccounts.RemoveRange(context.ApiAccounts.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.FromAddCarrierAccts.RemoveRange(context.FromAddCarrierAccts.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.CarrierMatches.RemoveRange(context.CarrierMatches.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.ERPCountryCodes.RemoveRange(context.ERPCountryCodes.Where(p => p.GroupId == License.CustomerPC.GroupId && p.IsEvlavia != true).ToList());
                        context.FormulaCategories.RemoveRange(context.FormulaCategories.Where(p => p.GroupId == License.CustomerPC.GroupId && p.Type == formulaCategory).ToList());
                        context.Formulas.RemoveRange(context.Formulas.Where(p => p.GroupId == License.CustomerPC.GroupId && p.FormulaType == formulaType).ToList());
                        context.FormulaDocuments.RemoveRange(context.FormulaDocuments.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.FromAddresses.RemoveRange(context.FromAddresses.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.Packages.RemoveRange(context.Packages.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.Profiles.RemoveRange(context.Profiles.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.SLCSettings.RemoveRange(context.SLCSettings.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.ERPDataSources.RemoveRange(context.ERPDataSources.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.AutoPickAndShips.RemoveRange(context.AutoPickAndShips.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.CustomerReportings.RemoveRange(context.CustomerReportings.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.EODCustomFields.RemoveRange(context.EODCustomFields.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.PopupMessages.RemoveRange(context.PopupMessages.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.RateShopPackageTypes.RemoveRange(context.RateShopPackageTypes.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.DocumentParameters.RemoveRange(context.DocumentParameters.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.ReportDataSources.RemoveRange(context.ReportDataSources.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.ShipmentIndicators.RemoveRange(context.ShipmentIndicators.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.P21CloudUserDefinedField.RemoveRange(context.P21CloudUserDefinedField.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.IndependentThreads.RemoveRange(context.IndependentThreads.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.Importers.RemoveRange(context.Importers.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.UspsRoles.RemoveRange(context.UspsRoles.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                        context.EvlaViaClasses.RemoveRange(context.EvlaViaClasses.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList());
                    }
                    context.SaveChanges();
                }

                // Get availabe data based on ConfigMode from DB and update the values and save to Configurtion DB again
                List<Account> accountList = new List<Account>();
                List<ApiAccount> apiAccountList = new List<ApiAccount>();
                List<FromAddCarrierAcct> fromAddCarrierAcctList = new List<FromAddCarrierAcct>();
                List<CarrierMatch> carrierMatchList = new List<CarrierMatch>();
                List<ERPCountryCode> eRPCountryCodeList = new List<ERPCountryCode>();
                List<FormulaCategory> formulaCategoryList = new List<FormulaCategory>();
                List<Formula> formulaList = new List<Formula>();
                List<FormulaDocument> formulaDocumentList = new List<FormulaDocument>();
                List<FromAddress> fromAddressList = new List<FromAddress>();
                List<Package> packageList = new List<Package>();
                List<Profile> profileList = new List<Profile>();
                List<ERPDataSource> eRPDataSourceList = new List<ERPDataSource>();
                List<AutoPickAndShip> autoPickAndShips = new List<AutoPickAndShip>();
                List<CustomerReporting> customerReportings = new List<CustomerReporting>();
                List<EODCustomField> eODCustomFields = new List<EODCustomField>();
                List<PopupMessage> popupMessages = new List<PopupMessage>();
                List<RateShopPackageType> rateShopPackageTypes = new List<RateShopPackageType>();
                List<DocumentParameter> documentParameters = new List<DocumentParameter>();
                List<ReportDataSource> reportDataSources = new List<ReportDataSource>();
                List<ShipmentIndicator> shipmentIndicators = new List<ShipmentIndicator>();
                List<P21CloudUserDefinedField> p21CloudUserDefinedFieldList = new List<P21CloudUserDefinedField>();
                List<IndependentThread> independentThreadList = new List<IndependentThread>();
                List<Importer> importerList = new List<Importer>();
                List<UspsRole> uspsRoleList = new List<UspsRole>();
                List<EvlaViaClass> evlaViaClassList = new List<EvlaViaClass>();

                if (License.CustomerPC.ConfigMode == Enums.ConfigMode.PC.ToString())
                {
                    accountList = context.Accounts.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    apiAccountList = context.ApiAccounts.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    fromAddCarrierAcctList = context.FromAddCarrierAccts.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    carrierMatchList = context.CarrierMatches.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    eRPCountryCodeList = context.ERPCountryCodes.Where(p => p.PCId == License.CustomerPC.Id && p.IsEvlavia != true).ToList();
                    formulaCategoryList = context.FormulaCategories.Where(p => p.PCId == License.CustomerPC.Id && p.Type == formulaCategory).ToList();
                    formulaList = context.Formulas.Where(p => p.PCId == License.CustomerPC.Id && p.FormulaType == formulaType).ToList();
                    formulaDocumentList = context.FormulaDocuments.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    fromAddressList = context.FromAddresses.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    packageList = context.Packages.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    profileList = context.Profiles.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    eRPDataSourceList = context.ERPDataSources.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    autoPickAndShips = context.AutoPickAndShips.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    customerReportings = context.CustomerReportings.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    eODCustomFields = context.EODCustomFields.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    popupMessages = context.PopupMessages.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    rateShopPackageTypes = context.RateShopPackageTypes.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    documentParameters = context.DocumentParameters.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    reportDataSources = context.ReportDataSources.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    shipmentIndicators = context.ShipmentIndicators.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    p21CloudUserDefinedFieldList = context.P21CloudUserDefinedField.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    independentThreadList = context.IndependentThreads.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    importerList = context.Importers.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    uspsRoleList = context.UspsRoles.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                    evlaViaClassList = context.EvlaViaClasses.Where(p => p.PCId == License.CustomerPC.Id).ToList();
                }
                else if (License.CustomerPC.ConfigMode == Enums.ConfigMode.Site.ToString())
                {
                    accountList = context.Accounts.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    apiAccountList = context.ApiAccounts.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    fromAddCarrierAcctList = context.FromAddCarrierAccts.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    carrierMatchList = context.CarrierMatches.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    eRPCountryCodeList = context.ERPCountryCodes.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId && p.IsEvlavia != true).ToList();
                    formulaCategoryList = context.FormulaCategories.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId && p.Type == formulaCategory).ToList();
                    formulaList = context.Formulas.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId && p.FormulaType == formulaType).ToList();
                    formulaDocumentList = context.FormulaDocuments.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    fromAddressList = context.FromAddresses.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    packageList = context.Packages.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    profileList = context.Profiles.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    eRPDataSourceList = context.ERPDataSources.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    autoPickAndShips = context.AutoPickAndShips.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    customerReportings = context.CustomerReportings.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    eODCustomFields = context.EODCustomFields.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    popupMessages = context.PopupMessages.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    rateShopPackageTypes = context.RateShopPackageTypes.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    documentParameters = context.DocumentParameters.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    reportDataSources = context.ReportDataSources.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    shipmentIndicators = context.ShipmentIndicators.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    p21CloudUserDefinedFieldList = context.P21CloudUserDefinedField.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    independentThreadList = context.IndependentThreads.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    importerList = context.Importers.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    uspsRoleList = context.UspsRoles.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                    evlaViaClassList = context.EvlaViaClasses.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId).ToList();
                }
                else if (License.CustomerPC.ConfigMode == Enums.ConfigMode.Company.ToString())
                {
                    accountList = context.Accounts.Where(p => p.CompanyId == License.CompanyId).ToList();
                    apiAccountList = context.ApiAccounts.Where(p => p.CompanyId == License.CompanyId).ToList();
                    fromAddCarrierAcctList = context.FromAddCarrierAccts.Where(p => p.CompanyId == License.CompanyId).ToList();
                    carrierMatchList = context.CarrierMatches.Where(p => p.CompanyId == License.CompanyId).ToList();
                    eRPCountryCodeList = context.ERPCountryCodes.Where(p => p.CompanyId == License.CompanyId && p.IsEvlavia != true).ToList();
                    formulaCategoryList = context.FormulaCategories.Where(p => p.CompanyId == License.CompanyId && p.Type == formulaCategory).ToList();
                    formulaList = context.Formulas.Where(p => p.CompanyId == License.CompanyId && p.FormulaType == formulaType).ToList();
                    formulaDocumentList = context.FormulaDocuments.Where(p => p.CompanyId == License.CompanyId).ToList();
                    fromAddressList = context.FromAddresses.Where(p => p.CompanyId == License.CompanyId).ToList();
                    packageList = context.Packages.Where(p => p.CompanyId == License.CompanyId).ToList();
                    profileList = context.Profiles.Where(p => p.CompanyId == License.CompanyId).ToList();
                    eRPDataSourceList = context.ERPDataSources.Where(p => p.CompanyId == License.CompanyId).ToList();
                    autoPickAndShips = context.AutoPickAndShips.Where(p => p.CompanyId == License.CompanyId).ToList();
                    customerReportings = context.CustomerReportings.Where(p => p.CompanyId == License.CompanyId).ToList();
                    eODCustomFields = context.EODCustomFields.Where(p => p.CompanyId == License.CompanyId).ToList();
                    popupMessages = context.PopupMessages.Where(p => p.CompanyId == License.CompanyId).ToList();
                    rateShopPackageTypes = context.RateShopPackageTypes.Where(p => p.CompanyId == License.CompanyId).ToList();
                    documentParameters = context.DocumentParameters.Where(p => p.CompanyId == License.CompanyId).ToList();
                    reportDataSources = context.ReportDataSources.Where(p => p.CompanyId == License.CompanyId).ToList();
                    shipmentIndicators = context.ShipmentIndicators.Where(p => p.CompanyId == License.CompanyId).ToList();
                    p21CloudUserDefinedFieldList = context.P21CloudUserDefinedField.Where(p => p.CompanyId == License.CompanyId).ToList();
                    independentThreadList = context.IndependentThreads.Where(p => p.CompanyId == License.CompanyId).ToList();
                    importerList = context.Importers.Where(p => p.CompanyId == License.CompanyId).ToList();
                    uspsRoleList = context.UspsRoles.Where(p => p.CompanyId == License.CompanyId).ToList();
                    evlaViaClassList = context.EvlaViaClasses.Where(p => p.CompanyId == License.CompanyId).ToList();
                }
                else if (License.CustomerPC.ConfigMode == Enums.ConfigMode.Group.ToString())
                {
                    accountList = context.Accounts.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    apiAccountList = context.ApiAccounts.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    fromAddCarrierAcctList = context.FromAddCarrierAccts.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    carrierMatchList = context.CarrierMatches.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    eRPCountryCodeList = context.ERPCountryCodes.Where(p => p.GroupId == License.CustomerPC.GroupId && p.IsEvlavia != true).ToList();
                    formulaCategoryList = context.FormulaCategories.Where(p => p.GroupId == License.CustomerPC.GroupId && p.Type == formulaCategory).ToList();
                    formulaList = context.Formulas.Where(p => p.GroupId == License.CustomerPC.GroupId && p.FormulaType == formulaType).ToList();
                    formulaDocumentList = context.FormulaDocuments.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    fromAddressList = context.FromAddresses.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    packageList = context.Packages.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    profileList = context.Profiles.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    eRPDataSourceList = context.ERPDataSources.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    autoPickAndShips = context.AutoPickAndShips.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    customerReportings = context.CustomerReportings.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    eODCustomFields = context.EODCustomFields.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    popupMessages = context.PopupMessages.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    rateShopPackageTypes = context.RateShopPackageTypes.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    documentParameters = context.DocumentParameters.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    reportDataSources = context.ReportDataSources.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    shipmentIndicators = context.ShipmentIndicators.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    p21CloudUserDefinedFieldList = context.P21CloudUserDefinedField.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    independentThreadList = context.IndependentThreads.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    importerList = context.Importers.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    uspsRoleList = context.UspsRoles.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                    evlaViaClassList = context.EvlaViaClasses.Where(p => p.GroupId == License.CustomerPC.GroupId).ToList();
                }

                foreach (Account item in accountList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.Accounts.AddRange(accountList);

                foreach (ApiAccount item in apiAccountList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.ApiAccounts.AddRange(apiAccountList);

                foreach (FromAddCarrierAcct item in fromAddCarrierAcctList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.FromAddCarrierAccts.AddRange(fromAddCarrierAcctList);

                foreach (CarrierMatch item in carrierMatchList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo !=null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.CarrierMatches.AddRange(carrierMatchList);

                foreach (ERPCountryCode item in eRPCountryCodeList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.ERPCountryCodes.AddRange(eRPCountryCodeList);

                foreach (FormulaCategory item in formulaCategoryList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.FormulaCategories.AddRange(formulaCategoryList);

                foreach (Formula item in formulaList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.Formulas.AddRange(formulaList);

                foreach (FormulaDocument item in formulaDocumentList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.FormulaDocuments.AddRange(formulaDocumentList);

                foreach (FromAddress item in fromAddressList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.FromAddresses.AddRange(fromAddressList);

                foreach (Profile item in profileList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.Profiles.AddRange(profileList);

                foreach (ERPDataSource item in eRPDataSourceList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }

                List<long> eRPDataSourceIdList = eRPDataSourceList.Select(p => (long)p.Id).ToList();
                context.ERPDataSources.AddRange(eRPDataSourceList);

                foreach (AutoPickAndShip item in autoPickAndShips)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.AutoPickAndShips.AddRange(autoPickAndShips);

                foreach (CustomerReporting item in customerReportings)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.CustomerReportings.AddRange(customerReportings);

                foreach (EODCustomField item in eODCustomFields)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.EODCustomFields.AddRange(eODCustomFields);

                foreach (PopupMessage item in popupMessages)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.PopupMessages.AddRange(popupMessages);

                foreach (RateShopPackageType item in rateShopPackageTypes)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.RateShopPackageTypes.AddRange(rateShopPackageTypes);

                foreach (DocumentParameter item in documentParameters)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.DocumentParameters.AddRange(documentParameters);

                foreach (ReportDataSource item in reportDataSources)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.ReportDataSources.AddRange(reportDataSources);

                foreach (ShipmentIndicator item in shipmentIndicators)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.ShipmentIndicators.AddRange(shipmentIndicators);

                foreach (P21CloudUserDefinedField item in p21CloudUserDefinedFieldList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.P21CloudUserDefinedField.AddRange(p21CloudUserDefinedFieldList);

                foreach (IndependentThread item in independentThreadList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.IndependentThreads.AddRange(independentThreadList);

                foreach (Importer item in importerList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.Importers.AddRange(importerList);

                foreach (UspsRole item in uspsRoleList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.UspsRoles.AddRange(uspsRoleList);

                foreach (EvlaViaClass item in evlaViaClassList)
                {
                    item.PCId = null;
                    item.SiteId = null;
                    item.CompanyId = null;
                    item.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        item.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        item.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        item.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        item.GroupId = selectedGroupId;
                    }
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = License.CustomerPC.Id;
                    if (ApplicationInfo != null && ApplicationInfo.UserId != 0)
                    {
                        item.CreatedByUser = ApplicationInfo.UserId;
                        item.UpdatedByUser = ApplicationInfo.UserId;
                    }
                }
                context.EvlaViaClasses.AddRange(evlaViaClassList);

                foreach (EvlaViaSetting item in GetSettingsByMode(License.CustomerPC.ConfigMode, 0))
                {
                    EvlaViaSetting setting = new EvlaViaSetting();
                    setting.PCId = null;
                    setting.SiteId = null;
                    setting.CompanyId = null;
                    setting.GroupId = null;
                    if (selectedMode == Enums.ConfigMode.PC.ToString())
                    {
                        setting.PCId = License.CustomerPC.Id;
                    }
                    else if (selectedMode == Enums.ConfigMode.Site.ToString())
                    {
                        setting.SiteId = License.CustomerPC.CustomerSiteId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Company.ToString())
                    {
                        setting.CompanyId = License.CompanyId;
                    }
                    else if (selectedMode == Enums.ConfigMode.Group.ToString())
                    {
                        setting.GroupId = selectedGroupId;
                    }
                    setting.Key = item.Key;
                    setting.Value = item.Value;
                    setting.AltValue1 = item.AltValue1;
                    setting.AltValue2 = item.AltValue2;
                    context.SLCSettings.Add(setting);
                }

                context.SaveChanges();
                RemapDataSourceReferences(context, eRPDataSourceIdList, eRPDataSourceList, formulaList, reportDataSources);
            }
        }
    }
}
