/*
 * Reads and writes ERP data source rows in the configuration database, opening a new short-lived
 * context in each public method. Every database read passes through the query overload of
 * ApplyConfigModeScope, so results are limited to the PC, site, company or group that the
 * license's config mode selects. Insert and Update stamp the matching scope id on the row with the
 * entity overload, so a row saved under one mode is found again by queries made under the same
 * mode. Writes that touch a primary SLC row also refresh the shared Config.SLCDataSource. The list
 * methods return trimmed copies whose DatabaseName is turned into a display label.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Models.Licensing;

namespace EvlaVia.Configuration.Repository
{
    /// <summary>
    /// Holds no state of its own; all scope and cache data comes from the static Config.
    /// </summary>
    public class ERPDataSourceRepository
    {
        #region == Helper ==

        /// <summary>
        /// Narrows a query to the current config mode by comparing the license's ConfigMode string
        /// with each enum name. For example, in Site mode only rows whose SiteId equals the
        /// licensed CustomerSiteId pass. If the mode matches none of the four names, the query is
        /// returned unfiltered.
        /// </summary>
        private static IQueryable<ERPDataSource> ApplyConfigModeScope(IQueryable<ERPDataSource> query)
        {
            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
            {
                return query.Where(p => p.PCId == Config.License.CustomerPC.Id);
            }

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
            {
                return query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
            }

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
            {
                return query.Where(p => p.CompanyId == Config.License.CompanyId);
            }

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
            {
                return query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
            }

            return query;
        }

        /// <summary>
        /// Applies the same mode choice to a single entity. All four scope ids are cleared first,
        /// so at most one is set afterwards and any scope ids the caller supplied are discarded. If
        /// the mode is unknown, all four stay null.
        /// </summary>
        private static void ApplyConfigModeScope(ERPDataSource connection)
        {
            connection.PCId = null;
            connection.SiteId = null;
            connection.CompanyId = null;
            connection.GroupId = null;

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
            {
                connection.PCId = Config.License.CustomerPC.Id;
                return;
            }

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
            {
                connection.SiteId = Config.License.CustomerPC.CustomerSiteId;
                return;
            }

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
            {
                connection.CompanyId = Config.License.CompanyId;
                return;
            }

            if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
            {
                connection.GroupId = Config.License.CustomerPC.GroupId;
            }
        }

        #endregion

        #region == ERP Remote API Connection ==

        /// <summary>
        /// Returns null when no row in scope matches. A null DataSourceType counts as ERP here.
        /// Rows without an ApiHost are skipped, so only primaries that have an API endpoint
        /// qualify.
        /// </summary>
        public ERPDataSource GetPrimaryApiConnection()
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return ApplyConfigModeScope(dbCtx.ERPDataSources.Select(erpDataSource => erpDataSource))
                    .FirstOrDefault(p => p.IsPrimary == true && p.ApiHost != null && (p.DataSourceType == null || p.DataSourceType == (int)ERPDataSourceType.ERP));
            }
        }

        #endregion

        #region == ERP Data Connection ==

        public ERPDataSource GetPrimaryConnection()
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // For P21Cloud licenses set to APIs only, the primary connection must have an
                // ApiHost, so the call goes to GetPrimaryApiConnection instead.
                if (Config.License.ERPName == ERPName.P21Cloud.GetEnumDescription() && Config.ERP.P21Cloud.IsAPIsOnly)
                    return GetPrimaryApiConnection();

                return ApplyConfigModeScope(dbCtx.ERPDataSources.Select(erpDataSource => erpDataSource))
                    .FirstOrDefault(p => p.IsPrimary == true && (p.DataSourceType == null || p.DataSourceType == (int)ERPDataSourceType.ERP));
            }
        }

        //select a primary connection even it's API only connection
        public ERPDataSource GetPrimaryConnection2()
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Same filter as the non-API branch of GetPrimaryConnection, with no P21Cloud
                // check. A primary ERP row is returned whether or not it has an ApiHost.
                return ApplyConfigModeScope(dbCtx.ERPDataSources.Select(erpDataSource => erpDataSource))
                    .FirstOrDefault(p => p.IsPrimary == true && (p.DataSourceType == null || p.DataSourceType == (int)ERPDataSourceType.ERP));
            }
        }

        public ERPDataSource GetSLCLiveConnection()
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The SLC live and test connections are told apart only by IsPrimary: true here,
                // false in GetSLCTestConnection.
                return ApplyConfigModeScope(dbCtx.ERPDataSources.Select(erpDataSource => erpDataSource))
                    .FirstOrDefault(p => p.IsPrimary == true && p.DataSourceType == (int)ERPDataSourceType.SLC); //Live SLC (evmetec only)
            }
        }

        public ERPDataSource GetSLCTestConnection()
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return ApplyConfigModeScope(dbCtx.ERPDataSources.Select(erpDataSource => erpDataSource))
                    .FirstOrDefault(p => p.IsPrimary == false && p.DataSourceType == (int)ERPDataSourceType.SLC); //Test SLC (evmetec only)
            }
        }

        public ERPDataSource GetById(long connId)
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Because the lookup is scoped, an id that exists but belongs to another PC, site,
                // company or group yields null.
                return ApplyConfigModeScope(dbCtx.ERPDataSources.Select(erpDataSource => erpDataSource))
                    .FirstOrDefault(p => p.Id == connId);
            }
        }

        public List<ERPDataSource> GetAllConnections()
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Non-primary rows of any type except SLC are returned, including PostTransaction
                // rows.
                return ApplyConfigModeScope(dbCtx.ERPDataSources.Select(erpDataSource => erpDataSource))
                    .Where(p => p.IsPrimary == false && p.DataSourceType != (int)ERPDataSourceType.SLC) //Feed connection: exclude SLC TEST
                    .ToList();
            }
        }

        public List<ERPDataSource> GetAlternationConnections()
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Rows are loaded with ToList before the projection, so the alias choice runs in
                // memory. Each copy carries only Id, IsPrimary and a display name. For example,
                // Alias "North" with DatabaseName "ERP1" gives "North", and a blank alias gives
                // "ERP1".
                return ApplyConfigModeScope(dbCtx.ERPDataSources.Select(erpDataSource => erpDataSource))
                    .Where(p => p.IsPrimary == false && p.DataSourceType != (int)ERPDataSourceType.SLC) //Feed connection: exclude SLC TEST
                    .ToList()
                    .Select(s => new ERPDataSource
                    {
                        Id = s.Id,
                        DatabaseName = string.IsNullOrWhiteSpace(s.Alias) ? s.DatabaseName : s.Alias,
                        IsPrimary = s.IsPrimary
                    })
                    .ToList();
            }
        }

        public long Insert(ERPDataSource connection)
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Runs before saving so the new row is always tagged with the current scope,
                // whatever scope ids the caller set.
                ApplyConfigModeScope(connection);

                // Created and updated stamps get the same UTC instant and the same PC id on
                // insert.
                connection.CreatedDate = connection.UpdatedDate = DateTime.UtcNow;
                connection.CreatedByPC = connection.UpdatedByPC = Config.License.CustomerPC.Id;
                dbCtx.ERPDataSources.Add(connection);
                dbCtx.SaveChanges();

                // Id is read after SaveChanges, so the value returned is the one the save
                // produced. A primary SLC row also becomes the cached Config.SLCDataSource; other
                // types leave the cache untouched.
                if (connection.DataSourceType.HasValue && connection.IsPrimary)
                {
                    if (connection.DataSourceType.Value == (int)ERPDataSourceType.SLC) // smart link connect
                    {
                        Config.SLCDataSource = connection;
                    }
                }

                return connection.Id;
            }
        }

        public bool Delete(long Id)
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Scoped lookup: a row outside the current scope is treated as missing and false
                // is returned.
                var database = ApplyConfigModeScope(dbCtx.ERPDataSources).FirstOrDefault(p => p.Id == Id);
                if (database == null)
                {
                    return false;
                }

                dbCtx.ERPDataSources.Remove(database);
                // The cache is cleared only when the removed row is a primary SLC. This happens
                // before SaveChanges runs.
                if (database.DataSourceType.HasValue && database.IsPrimary)
                {
                    if (database.DataSourceType.Value == (int)ERPDataSourceType.SLC) // smart link connect
                    {
                        Config.SLCDataSource = null;
                    }
                }

                dbCtx.SaveChanges();
            }

            return true;
        }

        public void Update(ERPDataSource connection)
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // A row that is missing or outside scope is ignored without any error, so the
                // caller cannot tell that nothing was saved.
                var connectionUpdated = ApplyConfigModeScope(dbCtx.ERPDataSources).FirstOrDefault(p => p.Id == connection.Id);
                if (connectionUpdated == null)
                {
                    return;
                }

                // Only the fields listed here come from the caller. Id, the created stamps and the
                // scope ids are not copied over.
                connectionUpdated.Server = connection.Server;
                connectionUpdated.UserId = connection.UserId;
                connectionUpdated.Password = connection.Password;
                connectionUpdated.DatabaseName = connection.DatabaseName;
                connectionUpdated.IsWindowsAuthentication = connection.IsWindowsAuthentication;
                connectionUpdated.IsPrimary = connection.IsPrimary;
                connectionUpdated.Version = connection.Version;
                connectionUpdated.IsFixed = connection.IsFixed;
                connectionUpdated.ERPCompany = connection.ERPCompany;
                connectionUpdated.DataSourceType = connection.DataSourceType;
                connectionUpdated.Port = connection.Port;
                connectionUpdated.ApiHost = connection.ApiHost;
                connectionUpdated.AppServer = connection.AppServer;
                connectionUpdated.ApiCompany = connection.ApiCompany;
                connectionUpdated.ApiKey = connection.ApiKey;
                connectionUpdated.ApiUsername = connection.ApiUsername;
                connectionUpdated.ApiPassword = connection.ApiPassword;
                connectionUpdated.ApiPlant = connection.ApiPlant;
                connectionUpdated.Alias = connection.Alias;
                connectionUpdated.IsRW = connection.IsRW;

                // Re-stamps scope after copying, so an edited row moves to the current mode's
                // scope even if it was saved under another mode.
                ApplyConfigModeScope(connectionUpdated);

                connectionUpdated.UpdatedDate = DateTime.UtcNow;
                connectionUpdated.UpdatedByPC = Config.License.CustomerPC.Id;
                dbCtx.SaveChanges();

                // Decided from the caller's values, but the tracked entity is what gets cached, so
                // the cache holds the saved state including the refreshed scope and stamps.
                if (connection.DataSourceType.HasValue && connection.IsPrimary)
                {
                    if (connection.DataSourceType.Value == (int)ERPDataSourceType.SLC) // smart link connect
                    {
                        Config.SLCDataSource = connectionUpdated;
                    }
                }
            }
        }

        public void UpdateAll(List<ERPDataSource> lstConnections)
        {
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Id 0 marks a new row. Each Insert or Update opens its own context and saves on
                // its own, so earlier items stay saved if a later one throws.
                foreach (var connection in lstConnections)
                {
                    if (connection.Id == 0)
                    {
                        Insert(connection);
                    }
                    else
                    {
                        Update(connection);
                    }
                }
            }
        }

        //getting all qualified connections for cbo display
        public List<ERPDataSource> GetAllQualifiedConnections(bool isIncludeEndOfDay = false)
        {
            List<ERPDataSource> lstConns = new List<ERPDataSource>();

            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // All rows in scope are loaded into memory, and the filtering below runs in memory
                // as well.
                lstConns = ApplyConfigModeScope(dbCtx.ERPDataSources.Select(erpDataSource => erpDataSource)).ToList();
                if (isIncludeEndOfDay)
                {
                    // With end of day, every primary row qualifies, SLC included. A non-primary
                    // row needs a non-blank Server and DatabaseName and must not be
                    // PostTransaction.
                    lstConns = lstConns.Where(p => p.IsPrimary || (!p.IsPrimary && !string.IsNullOrWhiteSpace(p.Server) && !string.IsNullOrWhiteSpace(p.DatabaseName) && p.DataSourceType != (int)ERPDataSourceType.PostTransaction))
                        .ToList().Select(s => new ERPDataSource
                        {
                            Id = s.Id,
                            DatabaseName = string.IsNullOrWhiteSpace(s.Alias) ? s.DatabaseName : s.Alias,
                            IsPrimary = s.IsPrimary
                        })
                        .ToList();

                    // Adds the license's primary data source as an extra entry with Id 0. Unlike
                    // the projected rows, it carries server and credential fields.
                    var normalPrimaryDataSource = Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary);
                    if (normalPrimaryDataSource != null)
                        lstConns.Add(new ERPDataSource
                        {
                            Id = 0, // zero means from dat file
                            Server = normalPrimaryDataSource.Server,
                            DatabaseName = normalPrimaryDataSource.DatabaseName,
                            UserId = normalPrimaryDataSource.UserId,
                            Password = normalPrimaryDataSource.Password,
                            IsWindowsAuthentication = normalPrimaryDataSource.IsWindowsAuthentication,
                            IsPrimary = normalPrimaryDataSource.IsPrimary
                        });
                }
                else
                {
                    // Without end of day, SLC rows are excluded from both the primary and the
                    // non-primary branch.
                    lstConns = lstConns.Where(p => (p.IsPrimary && p.DataSourceType != (int)ERPDataSourceType.SLC)
                        || (!p.IsPrimary && !string.IsNullOrWhiteSpace(p.Server) && !string.IsNullOrWhiteSpace(p.DatabaseName) && p.DataSourceType != (int)ERPDataSourceType.PostTransaction && p.DataSourceType != (int)ERPDataSourceType.SLC))
                        .ToList().Select(s => new ERPDataSource
                        {
                            Id = s.Id,
                            DatabaseName = string.IsNullOrWhiteSpace(s.Alias) ? s.DatabaseName : s.Alias,
                            IsPrimary = s.IsPrimary
                        })
                        .ToList();
                }
            }

            // Only database rows get the id prefix, so the Id 0 entry keeps its plain name. For
            // example, Id 7 with Alias "North" becomes "7 - North".
            foreach (var conn in lstConns.Where(p => p.Id > 0))
            {
                conn.DatabaseName = conn.Id.ToString() + " - " + conn.DatabaseName;
            }

            return lstConns;
        }
        #endregion == ERP Data Connection ==

        #region == Post Transaction Connection ==
        public List<ERPDataSource> GetAllPostTrasactionConnections()
        {
            List<ERPDataSource> lstConns = new List<ERPDataSource>();
            using (var dbCtx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The context is disposed before filtering, so the filter and projection below run
                // on the loaded list.
                lstConns = ApplyConfigModeScope(dbCtx.ERPDataSources.Select(erpDataSource => erpDataSource)).ToList();
            }

            // Keeps primary non-SLC rows, plus non-primary PostTransaction rows that have a
            // non-blank Server and DatabaseName. The label uses DatabaseName even when an Alias is
            // set, and DataSourceType is kept. For example, Id 3 with DatabaseName "Posting" gives
            // "3 - Posting".
            return lstConns.Where(p => (p.IsPrimary && p.DataSourceType != (int)ERPDataSourceType.SLC)
                || (!p.IsPrimary && !string.IsNullOrWhiteSpace(p.Server) && !string.IsNullOrWhiteSpace(p.DatabaseName) && p.DataSourceType == (int)ERPDataSourceType.PostTransaction))
                .ToList().Select(s => new ERPDataSource
                {
                    Id = s.Id,
                    DatabaseName = s.Id.ToString() + " - " + s.DatabaseName,
                    IsPrimary = s.IsPrimary,
                    DataSourceType = s.DataSourceType
                })
                .ToList();
        }

        #endregion
    }
}
