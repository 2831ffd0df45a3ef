/*
 * Reads and writes CustomerReporting rows through a new EvlaViaDBContext opened and disposed
 * inside each method, so no context or tracked entity is shared between calls. Each read first
 * narrows the table to the current license scope: the CustomerPC ConfigMode string is compared
 * with the ConfigMode enum names, and the matching PC, site, company or group id column is
 * filtered. Insert and Update stamp that same scope column from the license before saving.
 * GetDocumentsByType also projects each row into a central-document model with its parameters and
 * joined ERP data sources, then builds a SQL connection string for every data source.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    /// <summary>
    /// Holds no state of its own; every method reads the scope it needs from Config.License at the
    /// moment it runs.
    /// </summary>
    public class CustomerReportingRepository
    {
        /// <summary>
        /// Returns null both when no row has this Id and when the row exists but belongs to another
        /// PC, site, company or group under the active mode.
        /// </summary>
        public CustomerReporting GetByPK(long documentId)
        {
            using (var entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The identity Select turns the DbSet into an IQueryable, so the Where clauses
                // below compose into one SQL query that runs only at FirstOrDefault.
                var query = entities.CustomerReportings.Select(item => item);
                // ConfigMode is stored as text, so the mode is matched against the enum name, e.g.
                // "PC". If it matches none of the four names, no scope filter is added and the
                // lookup covers the whole table.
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

                // The Id test is applied after the scope filter, so both conditions must hold for
                // a row to be returned.
                return query.FirstOrDefault(p => p.Id == documentId);
            }
        }

        /// <summary>
        /// Lists every row visible in the active scope, with the query running at ToList while the
        /// context is still open.
        /// </summary>
        public List<CustomerReporting> GetAll()
        {
            using (var entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = entities.CustomerReportings.Select(item => item);
                // Only one branch runs, so only one scope column is tested; in Site mode, for
                // example, PCId, CompanyId and GroupId are ignored.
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

                return query.ToList();
            }
        }

        /// <summary>
        /// Compares ReportingType by exact string equality with the given type; an empty list
        /// results when nothing in scope matches.
        /// </summary>
        public List<CustomerReporting> GetByType(string type)
        {
            using (var entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = entities.CustomerReportings.Select(item => item);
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

                // The type filter is added after the scope filter and both reach the database as
                // one WHERE clause.
                return query.Where(p => p.ReportingType == type).ToList();
            }
        }

        /// <summary>
        /// Same scoped query as GetByType, but it filters on the TriggerEvent column instead of
        /// ReportingType.
        /// </summary>
        public List<CustomerReporting> GetByTriggerEvent(string triggerEvent)
        {
            using (var entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = entities.CustomerReportings.Select(item => item);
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

                return query.Where(p => p.TriggerEvent == triggerEvent).ToList();
            }
        }

        /// <summary>
        /// Selects the scoped rows of the Document reporting type whose trigger is a transaction,
        /// or a processed document that may be reprinted.
        /// </summary>
        public List<CustomerReporting> GetLogViewerDocuments()
        {
            using (var entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = entities.CustomerReportings.Select(item => item);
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

                // Worked case: a Document row with TriggerEvent ProcessDocument and IsAllowReprint
                // false is left out, while a Transaction row is kept whatever its IsAllowReprint
                // value.
                return query.Where(p => p.ReportingType == SLCDocumentType.Document.ToString()
                && (p.TriggerEvent == TriggerEvent.Transaction.ToString() || (p.TriggerEvent == TriggerEvent.ProcessDocument.ToString() && p.IsAllowReprint)))
                .ToList();
            }
        }

        /// <summary>
        /// Unlike the other reads, this method returns models rather than entities. Each model
        /// carries its DocumentParameters and its ReportDataSources, and every data source has a
        /// ready-made ConnectionString.
        /// </summary>
        public List<EvlaViaCentralDocument> GetDocumentsByType(string type)
        {
            using (var entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The type filter and the projection come before the scope filter. The scope test
                // below therefore runs against the projected PCId, SiteId, CompanyId and GroupId,
                // which are copied straight from the entity.
                var query = entities.CustomerReportings.Where(documents => documents.ReportingType == type)
                    .Select(m => new EvlaViaCentralDocument()
                    {
                        Id = m.Id,
                        DocumentIf = m.DocumentIf,
                        EmailAddress = m.EmailAddress,
                        EmailTemplateId = m.EmailTemplateId,
                        IsProcessingFormula = m.IsProcessingFormula,
                        NoOfCopies = m.NoOfCopies,
                        OrderMethod = m.OrderMethod,
                        Output = m.Output,
                        ProcessingFormula = m.ProcessingFormula,
                        ReportingType = m.ReportingType,
                        ReportName = m.ReportName,
                        ReportPath = m.ReportPath,
                        TargetFolder = m.TargetFolder,
                        TargetPrinter = m.TargetPrinter,
                        TriggerEvent = m.TriggerEvent,
                        Type = m.Type,
                        IsAllowReprint = m.IsAllowReprint,
                        PCId = m.PCId,
                        SiteId = m.SiteId,
                        CompanyId = m.CompanyId,
                        GroupId = m.GroupId,
                        Resource_Id = m.Resource_Id,
                        DocumentParameters = entities.DocumentParameters.Where(p => p.CustomerReporting_Id == m.Id).ToList(),
                        ReportDataSources = entities.ReportDataSources.Join(entities.ERPDataSources, reportDataSource => reportDataSource.DataSourceId, erpDataSource => erpDataSource.Id, (reportDataSource, erpDataSource) => new { reportDataSource, erpDataSource }).Where(r => r.reportDataSource.CustomerReporting_Id == m.Id).Select(reportDataSource => new ReportDataSourceModel()
                        {
                            Id = reportDataSource.reportDataSource.Id,
                            CustomerReporting_Id = reportDataSource.reportDataSource.CustomerReporting_Id,
                            IsMainReport = reportDataSource.reportDataSource.IsMainReport,
                            SubReportName = reportDataSource.reportDataSource.SubReportName,
                            DataSourceId = reportDataSource.reportDataSource.DataSourceId,
                            ERPDataSource = reportDataSource.erpDataSource
                        }).ToList()
                    });

                // Scoping is the same as in the other reads; with an unrecognised mode, every row
                // of the requested type is returned.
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

                // This single call materialises the models and their nested parameter and
                // data-source lists, so the loop below works in memory and sends no further
                // queries.
                var customerReportings = query.ToList();

                // Fills in the connection string for each data source on the returned models only;
                // nothing is written back to the database.
                foreach (var customerReporting in customerReportings)
                {
                    foreach (var reportDataSource in customerReporting.ReportDataSources)
                    {
                        // ERPDataSource comes from the inner join on DataSourceId, so a report
                        // data source with no matching ERP row is not in the list at all.
                        var erpDataSource = reportDataSource.ERPDataSource;
                        // A password without the "enc_" marker, or a null one, is used exactly as
                        // stored.
                        var decryptedPassword = erpDataSource.Password;
                        //Decrypt Password
                        if (decryptedPassword != null && decryptedPassword.StartsWith("enc_"))
                        {
                            // The marker is removed before decrypting; Replace removes every
                            // occurrence of "enc_" in the value, not only the prefix.
                            decryptedPassword = Common.Helpers.EncryptionHelper.Decrypt(decryptedPassword.Replace("enc_", ""));
                        }
                        string connectionString = "";
                        // Windows authentication sends no credentials, so the stored user id and
                        // password are ignored on this branch.
                        if(erpDataSource.IsWindowsAuthentication)
                        {
                            // Example: Server "S1" and DatabaseName "DB1" give
                            // "Server=S1;Integrated Security=true;Initial Catalog=DB1".
                            connectionString = $"Server={erpDataSource.Server};Integrated Security=true;Initial Catalog={erpDataSource.DatabaseName}";
                        }
                        else
                        {
                            // The password is placed between double quotes, so a value containing
                            // a semicolon stays one connection-string value rather than starting a
                            // new key.
                            connectionString = $"Server={erpDataSource.Server};uid={erpDataSource.UserId};pwd=\"{decryptedPassword}\";Initial Catalog={erpDataSource.DatabaseName}";
                        }
                        reportDataSource.ConnectionString = connectionString;
                    }
                }

                return customerReportings;
            }
        }

        /// <summary>
        /// Adds the row and returns its key. The caller's object is changed in place: its scope
        /// column and audit fields are overwritten.
        /// </summary>
        public long Insert(CustomerReporting customerReporting)
        {
            using (var entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Only the column for the active mode is set; the other scope columns keep
                // whatever the caller supplied. With an unrecognised mode, no scope column is set.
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

                // Both timestamps receive the same UTC value, so a new row starts with CreatedDate
                // equal to UpdatedDate.
                customerReporting.CreatedDate = customerReporting.UpdatedDate = System.DateTime.UtcNow;
                // The creating PC is always the licensed PC id, whatever the scope mode.
                customerReporting.CreatedByPC = customerReporting.UpdatedByPC = Config.License.CustomerPC.Id;

                entities.CustomerReportings.Add(customerReporting);
                entities.SaveChanges();
                // Id is read after SaveChanges so that a key generated by the database on insert
                // is the value returned.
                return customerReporting.Id;
            }
        }

        /// <summary>
        /// Loads the stored row by Id and copies the editable fields onto it, so the change tracker
        /// writes only the columns that changed.
        /// </summary>
        public void Update(CustomerReporting customerReporting)
        {
            using (var entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // This lookup uses Id alone, with no scope filter, unlike the read methods.
                var existingItem = entities.CustomerReportings.FirstOrDefault(p => p.Id == customerReporting.Id);
                // A missing row is ignored silently; the caller gets no signal that nothing was
                // saved.
                if (existingItem == null) return;

                // Update properties
                existingItem.ReportName = customerReporting.ReportName;
                // CreatedDate, CreatedByPC and the Id are not copied, so the row's creation audit
                // fields survive the update.
                existingItem.Output = customerReporting.Output;
                existingItem.Type = customerReporting.Type;
                existingItem.ReportPath = customerReporting.ReportPath;
                existingItem.DocumentIf = customerReporting.DocumentIf;
                existingItem.Resource_Id = customerReporting.Resource_Id;
                existingItem.TargetPrinter = customerReporting.TargetPrinter;
                existingItem.TargetFolder = customerReporting.TargetFolder;
                existingItem.TriggerEvent = customerReporting.TriggerEvent;
                existingItem.OrderMethod = customerReporting.OrderMethod;
                existingItem.ReportingType = customerReporting.ReportingType;
                existingItem.EmailTemplateId = customerReporting.EmailTemplateId;
                existingItem.NoOfCopies = customerReporting.NoOfCopies;
                existingItem.EmailAddress = customerReporting.EmailAddress;
                existingItem.IsProcessingFormula = customerReporting.IsProcessingFormula;
                existingItem.ProcessingFormula = customerReporting.ProcessingFormula;
                existingItem.IsAllowReprint = customerReporting.IsAllowReprint;

                // Set PC/Site/Company/Group based on mode
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    // The active scope column is restamped from the license, so editing a row
                    // moves it into the current PC's scope. Scope columns of the other modes keep
                    // their stored values.
                    existingItem.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    existingItem.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    existingItem.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    existingItem.GroupId = Config.License.CustomerPC.GroupId;
                }

                // Always update these tracking fields
                existingItem.UpdatedByPC = Config.License.CustomerPC.Id;
                // UtcNow is taken again here, so UpdatedDate reflects the time of this save rather
                // than the time of the Insert.
                existingItem.UpdatedDate = System.DateTime.UtcNow;

                // All changed properties go to the database in one SaveChanges call.
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Removes the row with this Id and returns true, or returns false when no row has it; the
        /// lookup, like Update's, applies no scope filter.
        /// </summary>
        public bool Delete(long Id)
        {
            using (var entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var existingItem = entities.CustomerReportings.FirstOrDefault(p => p.Id == Id);
                if (existingItem != null)
                {
                    // Removing requires the entity loaded above, which is why the row is fetched
                    // before deletion.
                    entities.CustomerReportings.Remove(existingItem);
                    entities.SaveChanges();
                    return true;
                }

                return false;
            }
        }
    }
}
