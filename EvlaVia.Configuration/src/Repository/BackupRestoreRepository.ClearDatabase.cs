using System;
using System.Data.Entity.Core;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using AutoMapper;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaViaDynaChangeRules.Models;
using EvlaVia.Common;
using System.Configuration;
using SQLite;
using Newtonsoft.Json;
using EvlaVia.Helpers;

namespace EvlaVia.Configuration.Repository
{
    public partial class BackupRestoreRepository
    {
        /// <summary>
        /// Xóa dữ liệu cấu hình hiện tại trong DB
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="isRestoreFromCloud"></param>
        private void ClearDB(string connectionString, bool isRestoreFromCloud)
        {
            try
            {
                using (var context = new EvlaViaDBContext(connectionString))
                {
                    var lstTabSetting = context.TabSettings.Where(p => p.PCId == Config.License.CustomerPC.Id)
                        .ToList();
                    context.TabSettings.RemoveRange(lstTabSetting);

                    var formulaCategory = FormulaCategoryType.Order.ToString();
                    var formulaType = FormulaType.UserDefined.ToString();
                    if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    {
                        var lstAcct = context.Accounts.Where(p => p.PCId == Config.License.CustomerPC.Id)
                            .ToList();
                        context.Accounts.RemoveRange(lstAcct);

                        var lstApiAcct = context.ApiAccounts.Where(p => p.PCId == Config.License.CustomerPC.Id)
                            .ToList();
                        context.ApiAccounts.RemoveRange(lstApiAcct);

                        var lstAddCarrierAccts = context.FromAddCarrierAccts
                            .Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.FromAddCarrierAccts.RemoveRange(lstAddCarrierAccts);

                        var lstCarrierMatch =
                            context.CarrierMatches.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.CarrierMatches.RemoveRange(lstCarrierMatch);

                        var lstERPCountryCode = context.ERPCountryCodes
                            .Where(p => p.PCId == Config.License.CustomerPC.Id && p.IsEvlavia != true)
                            .ToList();
                        context.ERPCountryCodes.RemoveRange(lstERPCountryCode);

                        var lstfc = context.FormulaCategories
                            .Where(p => p.PCId == Config.License.CustomerPC.Id && p.Type == formulaCategory).ToList();
                        context.FormulaCategories.RemoveRange(lstfc);

                        var lstFormulas = context.Formulas
                            .Where(p => p.PCId == Config.License.CustomerPC.Id && p.FormulaType == formulaType).ToList();
                        context.Formulas.RemoveRange(lstFormulas);

                        var lstFormDocs =
                            context.FormulaDocuments.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.FormulaDocuments.RemoveRange(lstFormDocs);

                        if (isRestoreFromCloud)
                        {
                            var lstFromAdds = context.FromAddresses
                                .Where(p => p.PCId == Config.License.CustomerPC.Id && p.IsPrimary != true).ToList();
                            context.FromAddresses.RemoveRange(lstFromAdds);
                        }
                        else
                        {
                            var lstFromAdds = context.FromAddresses.Where(p => p.PCId == Config.License.CustomerPC.Id)
                                .ToList();
                            context.FromAddresses.RemoveRange(lstFromAdds);
                        }

                        var lstPackage = context.Packages.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.Packages.RemoveRange(lstPackage);

                        var lstProfile = context.Profiles.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.Profiles.RemoveRange(lstProfile);

                        var lstSLCSetting = context.SLCSettings.Where(p => p.PCId == Config.License.CustomerPC.Id)
                            .ToList();
                        context.SLCSettings.RemoveRange(lstSLCSetting);

                        var lstDataSource = context.ERPDataSources.Where(p => p.PCId == Config.License.CustomerPC.Id)
                            .ToList();
                        context.ERPDataSources.RemoveRange(lstDataSource);

                        var lstSchedule =
                            context.AutoPickAndShips.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.AutoPickAndShips.RemoveRange(lstSchedule);

                        var lstCusReport = context.CustomerReportings
                            .Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.CustomerReportings.RemoveRange(lstCusReport);

                        var lstEODCustom =
                            context.EODCustomFields.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.EODCustomFields.RemoveRange(lstEODCustom);

                        var lstPopupMessages =
                            context.PopupMessages.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.PopupMessages.RemoveRange(lstPopupMessages);

                        var lstRated = context.RateShopPackageTypes.Where(p => p.PCId == Config.License.CustomerPC.Id)
                            .ToList();
                        context.RateShopPackageTypes.RemoveRange(lstRated);

                        var lstDocPara = context.DocumentParameters
                            .Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.DocumentParameters.RemoveRange(lstDocPara);

                        var lstReportDataSource = context.ReportDataSources
                            .Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.ReportDataSources.RemoveRange(lstReportDataSource);

                        var lstShipmentIndic =
                            context.ShipmentIndicators.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.ShipmentIndicators.RemoveRange(lstShipmentIndic);

                        var lstP21CloudUserField = context.P21CloudUserDefinedField
                            .Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.P21CloudUserDefinedField.RemoveRange(lstP21CloudUserField);

                        var lstIndepThr =
                            context.IndependentThreads.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.IndependentThreads.RemoveRange(lstIndepThr);

                        var lstImporter = context.Importers.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.Importers.RemoveRange(lstImporter);
                        
                        var lstuspsRole = context.UspsRoles.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.UspsRoles.RemoveRange(lstuspsRole);
                        
                        var lstClass = context.EvlaViaClasses.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                        context.EvlaViaClasses.RemoveRange(lstClass);
                        context.Folders.RemoveRange(context.Folders.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList());
                    }
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    {
                        var lstAcct = context.Accounts
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.Accounts.RemoveRange(lstAcct);

                        var lstApiAcct = context.ApiAccounts
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.ApiAccounts.RemoveRange(lstApiAcct);

                        var lstAddCarrierAccts = context.FromAddCarrierAccts
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.FromAddCarrierAccts.RemoveRange(lstAddCarrierAccts);

                        var lstCarrierMatch = context.CarrierMatches
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.CarrierMatches.RemoveRange(lstCarrierMatch);

                        var lstERPCountryCode = context.ERPCountryCodes
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId && p.IsEvlavia != true)
                            .ToList();
                        context.ERPCountryCodes.RemoveRange(lstERPCountryCode);

                        var lstfc = context.FormulaCategories.Where(p =>
                            p.SiteId == Config.License.CustomerPC.CustomerSiteId && p.Type == formulaCategory).ToList();
                        context.FormulaCategories.RemoveRange(lstfc);

                        var lstFormulas = context.Formulas.Where(p =>
                            p.SiteId == Config.License.CustomerPC.CustomerSiteId && p.FormulaType == formulaType)
                            .ToList();
                        context.Formulas.RemoveRange(lstFormulas);

                        var lstFormDocs = context.FormulaDocuments
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.FormulaDocuments.RemoveRange(lstFormDocs);

                        if (isRestoreFromCloud)
                        {
                            var lstFromAdds = context.FromAddresses.Where(p =>
                                p.SiteId == Config.License.CustomerPC.CustomerSiteId && p.IsPrimary != true).ToList();
                            context.FromAddresses.RemoveRange(lstFromAdds);
                        }
                        else
                        {
                            var lstFromAdds = context.FromAddresses
                                .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                            context.FromAddresses.RemoveRange(lstFromAdds);
                        }

                        var lstPackage = context.Packages.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId)
                            .ToList();
                        context.Packages.RemoveRange(lstPackage);

                        var lstProfile = context.Profiles.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId)
                            .ToList();
                        context.Profiles.RemoveRange(lstProfile);

                        var lstSLCSetting = context.SLCSettings
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.SLCSettings.RemoveRange(lstSLCSetting);

                        var lstDataSource = context.ERPDataSources
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.ERPDataSources.RemoveRange(lstDataSource);

                        var lstSchedule = context.AutoPickAndShips
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.AutoPickAndShips.RemoveRange(lstSchedule);

                        var lstCusReport = context.CustomerReportings
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.CustomerReportings.RemoveRange(lstCusReport);

                        var lstEODCustom = context.EODCustomFields
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.EODCustomFields.RemoveRange(lstEODCustom);

                        var lstPopupMessages = context.PopupMessages
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.PopupMessages.RemoveRange(lstPopupMessages);

                        var lstRated = context.RateShopPackageTypes
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.RateShopPackageTypes.RemoveRange(lstRated);

                        var lstDocPara = context.DocumentParameters
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.DocumentParameters.RemoveRange(lstDocPara);

                        var lstReportDataSource = context.ReportDataSources
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.ReportDataSources.RemoveRange(lstReportDataSource);

                        var lstShipmentIndic = context.ShipmentIndicators
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.ShipmentIndicators.RemoveRange(lstShipmentIndic);

                        var lstP21CloudUserField = context.P21CloudUserDefinedField
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.P21CloudUserDefinedField.RemoveRange(lstP21CloudUserField);

                        var lstIndepThr = context.IndependentThreads
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.IndependentThreads.RemoveRange(lstIndepThr);

                        var lstImporter = context.Importers
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.Importers.RemoveRange(lstImporter);

                        var lstuspsRole = context.UspsRoles
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.UspsRoles.RemoveRange(lstuspsRole);
                        
                        var lstClass = context.EvlaViaClasses
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                        context.EvlaViaClasses.RemoveRange(lstClass);
                        context.Folders.RemoveRange(context.Folders
                            .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList());
                    }
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    {
                        var lstAcct = context.Accounts.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.Accounts.RemoveRange(lstAcct);

                        var lstApiAcct = context.ApiAccounts.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.ApiAccounts.RemoveRange(lstApiAcct);

                        var lstAddCarrierAccts =
                            context.FromAddCarrierAccts.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.FromAddCarrierAccts.RemoveRange(lstAddCarrierAccts);

                        var lstCarrierMatch =
                            context.CarrierMatches.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.CarrierMatches.RemoveRange(lstCarrierMatch);

                        var lstERPCountryCode = context.ERPCountryCodes
                            .Where(p => p.CompanyId == Config.License.CompanyId && p.IsEvlavia != true).ToList();
                        context.ERPCountryCodes.RemoveRange(lstERPCountryCode);

                        var lstfc = context.FormulaCategories
                            .Where(p => p.CompanyId == Config.License.CompanyId && p.Type == formulaCategory).ToList();
                        context.FormulaCategories.RemoveRange(lstfc);

                        var lstFormulas = context.Formulas
                            .Where(p => p.CompanyId == Config.License.CompanyId && p.FormulaType == formulaType).ToList();
                        context.Formulas.RemoveRange(lstFormulas);

                        var lstFormDocs =
                            context.FormulaDocuments.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.FormulaDocuments.RemoveRange(lstFormDocs);

                        if (isRestoreFromCloud)
                        {
                            var lstFromAdds = context.FromAddresses
                                .Where(p => p.CompanyId == Config.License.CompanyId && p.IsPrimary != true).ToList();
                            context.FromAddresses.RemoveRange(lstFromAdds);
                        }
                        else
                        {
                            var lstFromAdds = context.FromAddresses
                                .Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                            context.FromAddresses.RemoveRange(lstFromAdds);
                        }

                        var lstPackage = context.Packages.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.Packages.RemoveRange(lstPackage);

                        var lstProfile = context.Profiles.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.Profiles.RemoveRange(lstProfile);

                        var lstSLCSetting =
                            context.SLCSettings.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.SLCSettings.RemoveRange(lstSLCSetting);

                        var lstDataSource =
                            context.ERPDataSources.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.ERPDataSources.RemoveRange(lstDataSource);

                        var lstSchedule =
                            context.AutoPickAndShips.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.AutoPickAndShips.RemoveRange(lstSchedule);

                        var lstCusReport =
                            context.CustomerReportings.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.CustomerReportings.RemoveRange(lstCusReport);

                        var lstEODCustom =
                            context.EODCustomFields.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.EODCustomFields.RemoveRange(lstEODCustom);

                        var lstPopupMessages =
                            context.PopupMessages.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.PopupMessages.RemoveRange(lstPopupMessages);

                        var lstRated = context.RateShopPackageTypes.Where(p => p.CompanyId == Config.License.CompanyId)
                            .ToList();
                        context.RateShopPackageTypes.RemoveRange(lstRated);

                        var lstDocPara = context.DocumentParameters.Where(p => p.CompanyId == Config.License.CompanyId)
                            .ToList();
                        context.DocumentParameters.RemoveRange(lstDocPara);

                        var lstReportDataSource = context.ReportDataSources
                            .Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.ReportDataSources.RemoveRange(lstReportDataSource);

                        var lstShipmentIndic =
                            context.ShipmentIndicators.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.ShipmentIndicators.RemoveRange(lstShipmentIndic);

                        var lstP21CloudUserField = context.P21CloudUserDefinedField
                            .Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.P21CloudUserDefinedField.RemoveRange(lstP21CloudUserField);

                        var lstIndepThr =
                            context.IndependentThreads.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.IndependentThreads.RemoveRange(lstIndepThr);

                        var lstImporter =
                            context.Importers.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.Importers.RemoveRange(lstImporter);
                        
                        var lstuspsRole =
                            context.UspsRoles.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.UspsRoles.RemoveRange(lstuspsRole);
                        
                        var lstClass =
                            context.EvlaViaClasses.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                        context.EvlaViaClasses.RemoveRange(lstClass);
                        context.Folders.RemoveRange(context.Folders.Where(p => p.CompanyId == Config.License.CompanyId).ToList());
                    }
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    {
                        var lstAcct = context.Accounts
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.Accounts.RemoveRange(lstAcct);

                        var lstApiAcct = context.ApiAccounts
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.ApiAccounts.RemoveRange(lstApiAcct);

                        var lstAddCarrierAccts = context.FromAddCarrierAccts
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.FromAddCarrierAccts.RemoveRange(lstAddCarrierAccts);

                        var lstCarrierMatch = context.CarrierMatches
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.CarrierMatches.RemoveRange(lstCarrierMatch);

                        var lstERPCountryCode = context.ERPCountryCodes
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId && p.IsEvlavia != true)
                            .ToList();
                        context.ERPCountryCodes.RemoveRange(lstERPCountryCode);

                        var lstfc = context.FormulaCategories.Where(p =>
                            p.GroupId == Config.License.CustomerPC.GroupId && p.Type == formulaCategory).ToList();
                        context.FormulaCategories.RemoveRange(lstfc);

                        var lstFormulas = context.Formulas.Where(p =>
                            p.GroupId == Config.License.CustomerPC.GroupId && p.FormulaType == formulaType).ToList();
                        context.Formulas.RemoveRange(lstFormulas);

                        var lstFormDocs = context.FormulaDocuments
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.FormulaDocuments.RemoveRange(lstFormDocs);

                        if (isRestoreFromCloud)
                        {
                            var lstFromAdds = context.FromAddresses.Where(p =>
                                p.GroupId == Config.License.CustomerPC.GroupId && p.IsPrimary != true).ToList();
                            context.FromAddresses.RemoveRange(lstFromAdds);
                        }
                        else
                        {
                            var lstFromAdds = context.FromAddresses
                                .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                            context.FromAddresses.RemoveRange(lstFromAdds);
                        }

                        var lstPackage = context.Packages.Where(p => p.GroupId == Config.License.CustomerPC.GroupId)
                            .ToList();
                        context.Packages.RemoveRange(lstPackage);

                        var lstProfile = context.Profiles.Where(p => p.GroupId == Config.License.CustomerPC.GroupId)
                            .ToList();
                        context.Profiles.RemoveRange(lstProfile);

                        var lstSLCSetting = context.SLCSettings
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.SLCSettings.RemoveRange(lstSLCSetting);

                        var lstDataSource = context.ERPDataSources
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.ERPDataSources.RemoveRange(lstDataSource);

                        var lstSchedule = context.AutoPickAndShips
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.AutoPickAndShips.RemoveRange(lstSchedule);

                        var lstCusReport = context.CustomerReportings
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.CustomerReportings.RemoveRange(lstCusReport);

                        var lstEODCustom = context.EODCustomFields
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.EODCustomFields.RemoveRange(lstEODCustom);

                        var lstPopupMessages = context.PopupMessages
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.PopupMessages.RemoveRange(lstPopupMessages);

                        var lstRated = context.RateShopPackageTypes
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.RateShopPackageTypes.RemoveRange(lstRated);

                        var lstDocPara = context.DocumentParameters
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.DocumentParameters.RemoveRange(lstDocPara);

                        var lstReportDataSource = context.ReportDataSources
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.ReportDataSources.RemoveRange(lstReportDataSource);

                        var lstShipmentIndic = context.ShipmentIndicators
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.ShipmentIndicators.RemoveRange(lstShipmentIndic);

                        var lstP21CloudUserField = context.P21CloudUserDefinedField
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.P21CloudUserDefinedField.RemoveRange(lstP21CloudUserField);

                        var lstIndepThr = context.IndependentThreads
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.IndependentThreads.RemoveRange(lstIndepThr);

                        var lstImporter = context.Importers
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.Importers.RemoveRange(lstImporter);
                        
                        var lstuspsRole = context.UspsRoles
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.UspsRoles.RemoveRange(lstuspsRole);
                        
                        var lstClass = context.EvlaViaClasses
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                        context.EvlaViaClasses.RemoveRange(lstClass);
                        context.Folders.RemoveRange(context.Folders
                            .Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList());
                    }

                    context.SaveChanges();
                }
            }
            catch (EntityCommandExecutionException ex)
            {
                // Log full exception details to help diagnose DB errors
                try
                {
                    var fullLog = new System.Text.StringBuilder();
                    fullLog.AppendLine("BackupRestoreRepository.ClearDB() - EntityCommandExecutionException occurred.");
                    fullLog.AppendLine("Message: " + ex.Message);
                    fullLog.AppendLine("StackTrace:");
                    fullLog.AppendLine(ex.StackTrace ?? string.Empty);
                    if (ex.InnerException != null)
                    {
                        fullLog.AppendLine("InnerException:");
                        fullLog.AppendLine("  Type: " + ex.InnerException.GetType().FullName);
                        fullLog.AppendLine("  Message: " + ex.InnerException.Message);
                        fullLog.AppendLine("  StackTrace:");
                        fullLog.AppendLine(ex.InnerException.StackTrace ?? string.Empty);

                        var sqlEx = ex.InnerException as System.Data.SqlClient.SqlException;
                        if (sqlEx != null)
                        {
                            try
                            {
                                fullLog.AppendLine("  SqlException.Errors:");
                                foreach (System.Data.SqlClient.SqlError se in sqlEx.Errors)
                                {
                                    fullLog.AppendLine($"    Number={se.Number}, State={se.State}, Class={se.Class}, Server={se.Server}, LineNumber={se.LineNumber}");
                                    fullLog.AppendLine($"    Procedure={se.Procedure}, Message={se.Message}");
                                }
                            }
                            catch (Exception nested)
                            {
                                fullLog.AppendLine($"    Failed to enumerate SqlError collection: {nested.Message}");
                            }
                        }
                    }

                    LogHelper.LogMessage(fullLog.ToString(), "", "ClearDB");
                }
                catch (Exception logEx)
                {
                    try
                    {
                        LogHelper.LogMessage("BackupRestoreRepository.ClearDB(): Failed to log EntityCommandExecutionException. Logging exception: " + logEx.ToString(), "", "ClearDB");
                    }
                    catch { }
                }
                throw;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("BackupRestoreRepository.ClearDB(): " + ex.ToString(), "", "ClearDB");
                throw;
            }
        }
    }
}
