/*
 * Reads and writes report data source rows, each linking a customer reporting document
 * (CustomerReporting_Id) to a data source as either the main report or a named sub-report. Every
 * scoped query keeps only rows whose PC, site, company or group column matches the current licence
 * under its ConfigMode, and inserts and updates stamp that column.
 * GetReportDataSourcesByDocumentId also turns each row's DataSourceId into a connection string:
 * the central ERP connection for zero, an ERPDataSources row otherwise. UpdateAll sends each item
 * to Insert or Update by whether its Id is zero. Each method uses its own short-lived context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;

namespace EvlaVia.Configuration.Repository
{
    public class ReportDataSourceRepository
    {
        #region Get
        /// <summary>
        /// Returns all report data sources in the current scope, across every reporting document.
        /// </summary>
        public List<ReportDataSource> GetAll()
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);
            var lstReportDataSources = context.ReportDataSources.Select(item => item);

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
            {
                lstReportDataSources = lstReportDataSources.Where(p => p.PCId == Config.License.CustomerPC.Id);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
            {
                lstReportDataSources = lstReportDataSources.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
            {
                lstReportDataSources = lstReportDataSources.Where(p => p.CompanyId == Config.License.CompanyId);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
            {
                lstReportDataSources = lstReportDataSources.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
            }

            return lstReportDataSources.ToList();
        }

        /// <summary>
        /// The scope filter and the document filter are composed into one query that runs at
        /// ToList, so the order in which they are added does not change the result.
        /// </summary>
        public List<ReportDataSource> GetByDocumentId(long documentId)
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);

            var query = context.ReportDataSources.Select(item => item);

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
            {
                query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
            {
                query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
            {
                query = query.Where(p => p.CompanyId == Config.License.CompanyId);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
            {
                query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
            }

            return query.Where(p => p.CustomerReporting_Id == documentId).ToList();
        }

        /// <summary>
        /// Projects rows to ReportDataSourceModel before scoping, which works because the model
        /// keeps the four scope columns. ConnectionString is left out of the projection and filled
        /// in memory below.
        /// </summary>
        public List<ReportDataSourceModel> GetReportDataSourcesByDocumentId(long documentId)
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);
            var queryResult = context.ReportDataSources.Where(reportDataSource => reportDataSource.CustomerReporting_Id == documentId)
                .Select(reportDataSource => new ReportDataSourceModel()
                {
                    Id = reportDataSource.Id,
                    CustomerReporting_Id = reportDataSource.CustomerReporting_Id,
                    IsMainReport = reportDataSource.IsMainReport,
                    SubReportName = reportDataSource.SubReportName,
                    DataSourceId = reportDataSource.DataSourceId,
                    PCId = reportDataSource.PCId,
                    SiteId = reportDataSource.SiteId,
                    CompanyId = reportDataSource.CompanyId,
                    GroupId = reportDataSource.GroupId
                });

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
            {
                queryResult = queryResult.Where(p => p.PCId == Config.License.CustomerPC.Id);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
            {
                queryResult = queryResult.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
            {
                queryResult = queryResult.Where(p => p.CompanyId == Config.License.CompanyId);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
            {
                queryResult = queryResult.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
            }

            // Materialised before the loop because ConnectionString is set on the in-memory
            // models, and each pass runs its own ERPDataSources query on the same context.
            var result = queryResult.ToList();
            foreach (var reportDataSource in result)
            {
                string connectionString = "";

                // A DataSourceId of zero selects the central ERP connection. For example, a
                // sub-report with DataSourceId 0 gets Config.ERP.EvlaViaCentral's string, while
                // DataSourceId 5 loads ERPDataSources row 5.
                if (reportDataSource.DataSourceId == 0)
                {
                    connectionString = Config.ERP.EvlaViaCentral.GetConnectionString();
                }
                else
                {
                    // The ERP data source is looked up by Id alone, without the scope filter. When
                    // no row matches, neither branch below runs and the model receives the initial
                    // value of connectionString.
                    var erpDataSource = context.ERPDataSources.FirstOrDefault(p => p.Id == reportDataSource.DataSourceId);

                    if (erpDataSource is not null)
                    {
                        string erpPassword = erpDataSource.Password;
                        // A password stored with the enc_ prefix is decrypted after the prefix is
                        // removed. Any other value, including null, is used as stored.
                        if (erpPassword != null && erpPassword.StartsWith("enc_"))
                        {
                            erpPassword = EncryptionHelper.Decrypt(erpPassword.Replace("enc_", ""));
                        }

                        // With Windows authentication no credentials are written. Otherwise uid
                        // and pwd are added, with the password wrapped in double quotes.
                        if (erpDataSource.IsWindowsAuthentication)
                        {
                            connectionString = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", erpDataSource.Server, erpDataSource.DatabaseName);
                        }
                        else
                        {
                            connectionString = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", erpDataSource.Server, erpDataSource.UserId, erpPassword, erpDataSource.DatabaseName);
                        }
                    }
                }

                reportDataSource.ConnectionString = connectionString;
            }

            return result;
        }
        #endregion

        #region Insert / Update / Delete
        /// <summary>
        /// Adds one report data source and returns its key. The caller's object is modified in
        /// place: the active scope column and all four audit fields are set on it before it is
        /// attached.
        /// </summary>
        public long Insert(ReportDataSource documentParameter)
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);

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

            context.ReportDataSources.Add(documentParameter);
            context.SaveChanges();

            // Id is read after SaveChanges, when the database-generated key has been written back
            // to the entity.
            return documentParameter.Id;
        }

        /// <summary>
        /// Saves each item through Insert when its Id is zero and through Update otherwise. Every
        /// call opens its own context and commits on its own, so an exception partway leaves the
        /// earlier items saved.
        /// </summary>
        public void UpdateAll(List<ReportDataSource> lstDocumentParameters)
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);

            foreach (var item in lstDocumentParameters)
            {
                if (item.Id == 0)
                {
                    Insert(item);
                }
                else
                {
                    Update(item);
                }
            }
        }

        /// <summary>
        /// Copies the four editable fields onto the stored row with the same Id and restamps the
        /// scope column and update audit fields. CreatedDate and CreatedByPC stay unchanged, and an
        /// Id with no row returns without error.
        /// </summary>
        public void Update(ReportDataSource documentParameter)
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);
            var parameter = context.ReportDataSources.FirstOrDefault(p => p.Id == documentParameter.Id);
            // The lookup above matches on Id only, so the row is found whatever scope it currently
            // has.
            if (parameter == null) { return; }

            parameter.CustomerReporting_Id = documentParameter.CustomerReporting_Id;
            parameter.SubReportName = documentParameter.SubReportName;
            parameter.DataSourceId = documentParameter.DataSourceId;
            parameter.IsMainReport = documentParameter.IsMainReport;

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
            {
                parameter.PCId = Config.License.CustomerPC.Id;
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
            {
                parameter.SiteId = Config.License.CustomerPC.CustomerSiteId;
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
            {
                parameter.CompanyId = Config.License.CompanyId;
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
            {
                parameter.GroupId = Config.License.CustomerPC.GroupId;
            }

            parameter.UpdatedByPC = Config.License.CustomerPC.Id;
            parameter.UpdatedDate = DateTime.UtcNow;

            context.SaveChanges();
        }

        /// <summary>
        /// Deletes a row only if it is in the current scope and has the given Id. It returns false
        /// otherwise, so an Id from another scope is reported the same way as a missing one.
        /// </summary>
        public bool Delete(long Id)
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);
            var query = context.ReportDataSources.Select(item => item);

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
            {
                query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
            {
                query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
            {
                query = query.Where(p => p.CompanyId == Config.License.CompanyId);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
            {
                query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
            }

            var item = query.FirstOrDefault(p => p.Id == Id);
            if (item is null)
                return false;

            context.ReportDataSources.Remove(item);
            context.SaveChanges();
            return true;
        }

        /// <summary>
        /// Removes every in-scope row for one reporting document with a single SaveChanges. A
        /// document with no rows removes nothing and raises no error.
        /// </summary>
        public void DeleteAllByCustomerReportingId(long customerReportingId)
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);

            var query = context.ReportDataSources.Select(item => item);

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
            {
                query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
            {
                query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
            {
                query = query.Where(p => p.CompanyId == Config.License.CompanyId);
            }
            else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
            {
                query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
            }

            // The matching rows are loaded first so RemoveRange can mark those tracked entities
            // deleted.
            context.ReportDataSources.RemoveRange(query.Where(p => p.CustomerReporting_Id == customerReportingId).ToList());
            context.SaveChanges();
        }
        #endregion
    }
}
