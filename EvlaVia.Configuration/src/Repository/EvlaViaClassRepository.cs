/*
 * Reads and writes EvlaViaClass rows, limited to the PC, site, company or group that
 * Config.License.CustomerPC.ConfigMode selects. The read methods filter on that mode's scope
 * column, Insert fills that column in, and Update sets it again on the stored row. Each method
 * opens its own EvlaViaDBContext and disposes it before returning, so calls share no state and
 * returned entities are no longer tracked. Update and Delete find rows by Id alone, without the
 * scope filter the read methods use.
 */
using EvlaVia.Configuration.Entities;
using System.Linq;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using System.Linq.Dynamic.Core;
using System;

namespace EvlaVia.Configuration.Repository
{
    public class EvlaViaClassRepository
    {
        /// <summary>
        /// Returns null both when no row has this Id and when the row belongs to another scope. For
        /// example, in Site mode with CustomerSiteId 7, row 42 is returned only if its SiteId is 7.
        /// </summary>
        public EvlaViaClass GetByPK(long Id)
        {
            using (var _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The identity Select gives an IQueryable, so the scope Where can be assigned back
                // to data. Nothing runs against the database until FirstOrDefault.
                var data = _context.EvlaViaClasses.Select(item => item);
                // ConfigMode is a string compared with the enum member names. If it matches none
                // of the four, no scope filter is added and every row is searched.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    data = data.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    data = data.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    data = data.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    data = data.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                return data.FirstOrDefault(p => p.Id == Id);
            }
        }

        /// <summary>
        /// Uses the same scope filtering as GetByPK. If several rows in scope share the name, the
        /// first one the query yields is returned.
        /// </summary>
        public EvlaViaClass GetByClassName(string className)
        {
            using (var _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var data = _context.EvlaViaClasses.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    data = data.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    data = data.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    data = data.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    data = data.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                return data.FirstOrDefault(p => p.ClassName == className);
            }
        }

        /// <summary>
        /// Returns an empty list, not null, when no row is in the current scope. If ConfigMode
        /// matches no mode, it returns the whole table.
        /// </summary>
        public List<EvlaViaClass> GetAllEvlaViaClasses()
        {
            using (var _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var data = _context.EvlaViaClasses.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    data = data.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    data = data.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    data = data.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    data = data.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                return data.ToList();
            }
        }

        public void Insert(EvlaViaClass evlaViaClass)
        {
            using (var _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Only the scope column for the current mode is written. The other scope columns
                // keep whatever values the caller set.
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

                // The chained assignment reads UtcNow once, so a new row's created and updated
                // dates are equal. Both PC stamps get the current PC Id whatever the mode.
                evlaViaClass.CreatedDate = evlaViaClass.UpdatedDate = DateTime.UtcNow;
                evlaViaClass.CreatedByPC = evlaViaClass.UpdatedByPC = Config.License.CustomerPC.Id;
                // The caller's own object is added, so after SaveChanges it carries any values the
                // database generated, such as a store-generated key.
                _context.EvlaViaClasses.Add(evlaViaClass);
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Looks up the row by Id without the scope filter and copies only ClassName, SourceCode
        /// and Folder_Id from the argument; the created stamps are left alone. If no row has that
        /// Id, nothing is changed and SaveChanges has nothing to write.
        /// </summary>
        public void Update(EvlaViaClass evlaViaClass)
        {
            using (var _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var existingClass = _context.EvlaViaClasses.FirstOrDefault(p => p.Id == evlaViaClass.Id);
                if (existingClass != null)
                {
                    existingClass.ClassName = evlaViaClass.ClassName;
                    existingClass.SourceCode = evlaViaClass.SourceCode;
                    existingClass.Folder_Id = evlaViaClass.Folder_Id;
                    // Sets the scope column for the current mode again, so saving an existing row
                    // moves it into the caller's PC, site, company or group.
                    if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    {
                        existingClass.PCId = Config.License.CustomerPC.Id;
                    }
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    {
                        existingClass.SiteId = Config.License.CustomerPC.CustomerSiteId;
                    }
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    {
                        existingClass.CompanyId = Config.License.CompanyId;
                    }
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    {
                        existingClass.GroupId = Config.License.CustomerPC.GroupId;
                    }

                    existingClass.UpdatedByPC = Config.License.CustomerPC.Id;
                    existingClass.UpdatedDate = DateTime.UtcNow;
                }

                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Returns false when no row has the Id. The lookup ignores scope, so a row with that Id is
        /// removed whichever scope it belongs to.
        /// </summary>
        public bool Delete(long Id)
        {
            using (var _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var existingClass = _context.EvlaViaClasses.FirstOrDefault(p => p.Id == Id);
                if (existingClass == null) return false;

                _context.EvlaViaClasses.Remove(existingClass);
                _context.SaveChanges();
            }

            // Reached only after the removal was saved; a failing SaveChanges throws instead of
            // returning false.
            return true;
        }
    }
}
