/*
 * Reads and writes AutoShipment rows, limiting each operation to the scope set by the license's
 * configuration mode (PC, site, company or group) in Config.License. Each method opens its own
 * EvlaViaDBContext and disposes it before returning, so no tracked entity is shared between calls.
 * Insert stamps the scope id and audit fields on a new row, and Update copies a few fields onto
 * the stored row. GetLastAutoShipment returns the newest non-running run in scope.
 * SearchAutoShipments projects runs to models, applies log-viewer filters, then fills per-run
 * order totals from the ship requests.
 */
using AutoMapper;
using Newtonsoft.Json;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class AutoShipmentRepository
    {
        /// <summary>
        /// Returns null when no row passes the filters; if ConfigMode matches none of the four mode
        /// strings, no scope filter is added and every row is considered.
        /// </summary>
        public AutoShipment GetLastAutoShipment()
        {
            using (EvlaViaDBContext ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))      
            {
                IQueryable<AutoShipment> query = ctx.AutoShipments.Select(item => item);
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
                // Runs still flagged IsRunning are skipped, and the highest Id wins; for example,
                // non-running rows with Ids 5 and 9 give the row with Id 9.
                return  query.Where(p => p.IsRunning == false).OrderByDescending(p => p.Id).FirstOrDefault();
            }
        }
        public  void Insert(AutoShipment autoShipment)
        {
            using (EvlaViaDBContext ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Only the scope column for the current mode is set, so the other scope columns
                // keep whatever the caller put on the entity.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    autoShipment.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                     autoShipment.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                        autoShipment.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                        autoShipment.GroupId = Config.License.CustomerPC.GroupId;
                }
                // The chained assignment gives CreatedDate and UpdatedDate the same UtcNow value.
                autoShipment.CreatedDate = autoShipment.UpdatedDate = DateTime.UtcNow;
                autoShipment.CreatedByPC = autoShipment.UpdatedByPC = Config.License.CustomerPC.Id;
                ctx.AutoShipments.Add(autoShipment);
                ctx.SaveChanges();
            }
        }
        public void Update(AutoShipment autoShipment)
        {
            using (EvlaViaDBContext ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The row is looked up by Id in this context so that only the stored entity is
                // modified; an unknown Id makes the method return without saving anything.
                AutoShipment autoShipmentToUpdate = ctx.AutoShipments.FirstOrDefault(p => p.Id == autoShipment.Id);
                if(autoShipmentToUpdate == null)
                {
                    return;
                }
                // Only EndedAt and IsRunning are taken from the argument, so any other changes on
                // the passed object are not persisted.
                autoShipmentToUpdate.EndedAt = autoShipment.EndedAt;
                autoShipmentToUpdate.IsRunning = autoShipment.IsRunning;
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    autoShipmentToUpdate.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                        autoShipmentToUpdate.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                        autoShipmentToUpdate.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                        autoShipmentToUpdate.GroupId = Config.License.CustomerPC.GroupId;
                }
                // CreatedDate and CreatedByPC are left untouched; only the update audit fields
                // change.
                autoShipmentToUpdate.UpdatedByPC = Config.License.CustomerPC.Id;
                autoShipmentToUpdate.UpdatedDate = DateTime.UtcNow;
                ctx.SaveChanges();
            }
        }
        public List<AutoShipmentModel> SearchAutoShipments(LogViewerFilter filters)
        {
            using (EvlaViaDBContext ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The query is a read-only projection, so change detection and lazy loading are
                // switched off for this context.
                ctx.Configuration.AutoDetectChangesEnabled = false;
                ctx.Configuration.LazyLoadingEnabled = false;
                IQueryable<AutoShipmentModel> query = ctx.AutoShipments.Select(autoShipment => new AutoShipmentModel()
                {
                    Id = autoShipment.Id,
                    FormulaName = autoShipment.FormulaName,
                    EndedAt = autoShipment.EndedAt,
                    IsRunning = autoShipment.IsRunning,
                    NoOfShipments = autoShipment.NoOfShipments,
                    StartedAt = autoShipment.StartedAt,
                    NumberOfOrders = (long)autoShipment.NoOfOrders,
                    PCId = autoShipment.PCId,
                    SiteId= autoShipment.SiteId,
                    CompanyId= autoShipment.CompanyId,
                    GroupId= autoShipment.GroupId,
                });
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
                // Contains matches the formula name as a substring rather than requiring the whole
                // name.
                if (!string.IsNullOrEmpty(filters.FormulaName))
                {
                    query = query.Where(p =>
                      p.FormulaName.Contains(filters.FormulaName));
                }
                // A null or zero NoOfShipments means no filter; any other value must match
                // exactly.
                if ((filters.NoOfShipments ?? 0) != 0)
                {
                    query = query.Where(p =>
                      p.NoOfShipments == filters.NoOfShipments);
                }
                if (!string.IsNullOrEmpty(filters.FromDate))
                {
                    // Appending " 00:00" makes the bound the start of the given day; a string that
                    // does not parse is ignored and no lower bound is applied.
                    if (DateTime.TryParse(filters.FromDate + " 00:00", out DateTime fromDate))
                    {
                        query = query.Where(p => p.StartedAt >= fromDate);
                    }
                }
                if (!string.IsNullOrEmpty(filters.ToDate))
                {
                    // The upper bound is checked against EndedAt rather than StartedAt, and
                    // reaches 23:59:00 of the given day; an unparseable string again adds no
                    // filter.
                    if (DateTime.TryParse(filters.ToDate + " 23:59", out DateTime toDate))
                    {
                        query = query.Where(p => p.EndedAt <= toDate);
                    }
                }
                // The filtered rows are loaded here, because the loop below needs in-memory models
                // to fill the formatted and computed fields.
                List<AutoShipmentModel> query1 = query.ToList();
                foreach (AutoShipmentModel model in query1)
                {
                    // Dates are formatted as month/day/year with a 24-hour time, independent of
                    // the filter strings' format.
                    model.StartedAtStr = $"{model.StartedAt:MM/dd/yyyy HH:mm}";
                    model.EndedAtStr = $"{model.EndedAt:MM/dd/yyyy HH:mm}";
                    // This runs one extra query per returned run, so the number of database round
                    // trips grows with the size of the result.
                    List<AutoShipmentShipRequest> reqs = ctx.AutoShipmentShipRequests.Where(p => p.AutoShipment_Id == model.Id).ToList();
                    // Totals sum NoOfOrders per outcome; for example, succeeded requests with 4
                    // and 6 orders and a failed one with 2 give Succeeded 10 and Failed 2, and a
                    // run without requests gets 0 for both.
                    model.Succeeded = reqs.Where(p => p.IsSucceeded)?.Sum(s => s.NoOfOrders);
                    model.Failed = reqs.Where(p => !p.IsSucceeded)?.Sum(s => s.NoOfOrders);
                }

                // Sorting is done in memory after the counts are filled, so the newest Id comes
                // first.
                return query1.OrderByDescending(p => p.Id).ToList();
            }
        }
    }
}
