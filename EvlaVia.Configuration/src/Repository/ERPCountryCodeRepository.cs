/*
 * Reads, writes and deletes ERP country name mappings, opening a new database context for each
 * call. Every query and every newly created row is scoped by the license's configuration mode: PC,
 * Site, Company or Group, each tied to the matching ID on the license; any other mode value
 * applies no scope filter and sets no scope ID. Lookups go by ERP name or by country code ID, and
 * inserts stamp creation and update audit fields. Deletes work on a single pair, on a list of
 * pairs, on every row flagged IsEvlavia true or null, or on rows whose country code no longer
 * exists.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class ERPCountryCodeRepository
    {
        /// <summary>
        /// Returns the first row in the current scope whose ERP name equals the given name, with
        /// both sides lowered so case is ignored; returns null when nothing matches.
        /// </summary>
        public ERPCountryCode GetByERPCountryName(string name)
        {
            using (EvlaViaDBContext entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = from erpCountryCode in entities.ERPCountryCodes
                            select erpCountryCode;
                // The stored ConfigMode is a string, so it is compared with the enum member names;
                // only the first matching branch adds a filter.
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
                // No ordering is applied, so if two scoped rows differ only in case, which one
                // comes back is not fixed.
                return query.FirstOrDefault(p => p.ERPCountryName.ToLower() == name.ToLower());
            }
        }

        /// <summary>
        /// Lists scoped rows sorted by CountryCode_Id; an id of -1 returns every scoped row, and
        /// any other id narrows the list to that country code.
        /// </summary>
        public List<ERPCountryCode> GetByCountryCodeId(long id)
        {
            using (EvlaViaDBContext entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = from erpCountryCode in entities.ERPCountryCodes
                            select erpCountryCode;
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
                // -1 is the "all codes" value, e.g. GetByCountryCodeId(-1) returns all scoped
                // mappings, GetByCountryCodeId(5) only those with CountryCode_Id 5.
                if (id != -1)
                {
                    query = query.Where(p => p.CountryCode_Id == id);
                }
                return query.OrderBy(p => p.CountryCode_Id).ToList();
            }
        }

        /// <summary>
        /// Adds every entity in the list as a new row after stamping its scope ID and audit fields,
        /// then saves them together in one SaveChanges call.
        /// </summary>
        public void InsertERPCountryCodes(List<ERPCountryCode> lstERPCountryCodes)
        {
            using (EvlaViaDBContext entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (ERPCountryCode erpCountryCode in lstERPCountryCodes)
                {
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
                    // The chained assignment reads DateTime.UtcNow once, so CreatedDate and
                    // UpdatedDate on a new row are identical.
                    erpCountryCode.CreatedDate = erpCountryCode.UpdatedDate = DateTime.UtcNow;
                    erpCountryCode.CreatedByPC = erpCountryCode.UpdatedByPC = Config.License.CustomerPC.Id;
                }
                entities.ERPCountryCodes.AddRange(lstERPCountryCodes);
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Upserts each model by its Id and saves after every item, so items processed before a
        /// failing one stay saved.
        /// </summary>
        public void InsertCountryCodes(List<ERPCountryCodeModel> lstCountryCodes)
        {
            using (EvlaViaDBContext entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (ERPCountryCodeModel erpCountry in lstCountryCodes)
                {
                    bool isnew = false;
                    // This lookup by Id is not limited to the current scope; when no row has the
                    // model's Id, a new row is built instead.
                    var erpCountryCode = entities.ERPCountryCodes.FirstOrDefault(p => p.Id == erpCountry.Id);
                    if (erpCountryCode == null)
                    {
                        erpCountryCode = new ERPCountryCode();
                        isnew = true;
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
                        // IsEvlavia and the creation stamps are written only when a row is
                        // created; updating an existing row keeps its original flag and creation
                        // data.
                        erpCountryCode.IsEvlavia = erpCountry.IsEvlavia;
                        erpCountryCode.CreatedDate = DateTime.UtcNow;
                        erpCountryCode.CreatedByPC = Config.License.CustomerPC.Id;
                    }
                    // These fields are written on both new and existing rows, so an update can
                    // move a row to another country code or rename it.
                    erpCountryCode.CountryCode_Id = erpCountry.CountryCode_Id;
                    erpCountryCode.ERPCountryName = erpCountry.ERPCountryName;
                    erpCountryCode.UpdatedDate = DateTime.UtcNow;
                    erpCountryCode.UpdatedByPC = Config.License.CustomerPC.Id;
                    // Rows loaded by the lookup are already tracked by the context, so only new
                    // rows need Add before saving.
                    if (isnew)
                        entities.ERPCountryCodes.Add(erpCountryCode);
                    entities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Removes the first scoped row that matches both the country code ID and the ERP name,
        /// returning false when none does; the name is compared as given, without the lowering used
        /// by GetByERPCountryName.
        /// </summary>
        public bool Delete(long countryCodeId, string erpCountryName)
        {
            using (EvlaViaDBContext entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = from erpCountryCode in entities.ERPCountryCodes
                            select erpCountryCode;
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
                var existingCountryCode = query.FirstOrDefault(p => p.CountryCode_Id == countryCodeId && p.ERPCountryName == erpCountryName);
                if (existingCountryCode == null)
                    return false;
                entities.ERPCountryCodes.Remove(existingCountryCode);
                entities.SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// Deletes each pair in the list through Delete, which opens its own context per pair;
        /// pairs that match nothing are skipped because Delete's result is ignored.
        /// </summary>
        public void DeleteAll(List<ERPCountryCodeModel> lstERPCountryCodes)
        {
            using (EvlaViaDBContext entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (ERPCountryCodeModel eRPCountryCodeModel in lstERPCountryCodes)
                {
                    Delete(eRPCountryCodeModel.CountryCode_Id, eRPCountryCodeModel.ERPCountryName);
                }
            }
        }

        /// <summary>
        /// Removes every scoped row whose IsEvlavia is null or true; rows flagged false are kept,
        /// e.g. of three rows flagged null, true and false, only the false one remains.
        /// </summary>
        public void DeleteAll()
        {
            using (EvlaViaDBContext entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = from erpCountryCode in entities.ERPCountryCodes
                            where erpCountryCode.IsEvlavia == null || erpCountryCode.IsEvlavia == true
                            select erpCountryCode;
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
                // The query is materialized so the matching rows are tracked, then all of them are
                // removed in one SaveChanges.
                entities.ERPCountryCodes.RemoveRange(query.ToList());
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Removes scoped rows whose CountryCode_Id no longer matches the Id of any row in
        /// CountryCodes.
        /// </summary>
        public void DeleteUnRelevantERPCountryCodes()
        {
            using (EvlaViaDBContext entities = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // All country code IDs are loaded into memory first, so the Contains test below is
                // sent to the database as a list of these values.
                var lstCountryCodesId = (from p in entities.CountryCodes select p.Id).ToList();
                var query = from erpCountryCode in entities.ERPCountryCodes
                            where lstCountryCodesId.Contains(erpCountryCode.CountryCode_Id) == false
                            select erpCountryCode;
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
                entities.ERPCountryCodes.RemoveRange(query.ToList());
                entities.SaveChanges();
            }
        }
    }
}
