/*
 * Reads and writes Folder rows, opening a fresh EvlaViaDBContext in each call and keeping each
 * folder tied to the scope chosen by the license's ConfigMode string: PC, Site, Company or Group.
 * Reads filter on the matching scope column, while Insert and Update stamp that column from the
 * current license before saving. When ConfigMode matches none of the four enum names, reads apply
 * no scope filter and writes set no scope column. Insert assigns folder ids itself instead of
 * letting the database generate them.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class FolderRepository
    {
        /// <summary>
        /// Builds a query limited to the current scope, then returns the folder with the given Id
        /// only if it lies inside that scope. A folder stamped for another PC, site, company or
        /// group gives null, and so does an unknown Id.
        /// </summary>
        public Folder GetByPK(long Id)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {

                var q = from item in _dbContext.Folders select item;
                // ConfigMode is a string compared with enum member names through ToString. A
                // branch matches only when the stored text equals the member name exactly,
                // including case.
                if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.PC.ToString())
                {
                    q = q.Where(p => p.PCId == Configuration.Config.License.CustomerPC.Id);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Site.ToString())
                {
                    q = q.Where(p => p.SiteId == Configuration.Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Company.ToString())
                {
                    q = q.Where(p => p.CompanyId == Configuration.Config.License.CompanyId);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Group.ToString())
                {
                    q = q.Where(p => p.GroupId == Configuration.Config.License.CustomerPC.GroupId);
                }

                return q.Where(p => p.Id == Id).FirstOrDefault<Folder>();
            }
        }

        /// <summary>
        /// Returns every folder in the current scope. ToList runs the query before the context is
        /// disposed, so the caller gets a finished list, which is empty when the scope holds no
        /// folders.
        /// </summary>
        public List<Folder> GetAll()
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var q = from item in _dbContext.Folders select item;
                if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.PC.ToString())
                {
                    q = q.Where(p => p.PCId == Configuration.Config.License.CustomerPC.Id);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Site.ToString())
                {
                    q = q.Where(p => p.SiteId == Configuration.Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Company.ToString())
                {
                    q = q.Where(p => p.CompanyId == Configuration.Config.License.CompanyId);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Group.ToString())
                {
                    q = q.Where(p => p.GroupId == Configuration.Config.License.CustomerPC.GroupId);
                }

                return q.ToList<Folder>();
            }
        }

        public void Insert(Folder folder)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The new Id is the highest Id across all folders, not only the current scope,
                // plus one. With ids 3 and 7 present, the new folder gets 8, and an empty table
                // gives 1. The Count check matters because Max over an empty set throws.
                int existingMaxId = 0;
                if (_dbContext.Folders.Count() != 0)
                {
                    existingMaxId = _dbContext.Folders.Max(p => p.Id);
                }

                folder.Id = existingMaxId + 1;
                // Only the scope column for the current mode is written; the other three keep
                // whatever values the caller put on the folder.
                if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.PC.ToString())
                {
                    folder.PCId = Configuration.Config.License.CustomerPC.Id;
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Site.ToString())
                {
                    folder.SiteId = Configuration.Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Company.ToString())
                {
                    folder.CompanyId = Configuration.Config.License.CompanyId;
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Group.ToString())
                {
                    folder.GroupId = Configuration.Config.License.CustomerPC.GroupId;
                }

                // The created and updated stamps share one UtcNow reading and the current PC's Id,
                // so a new folder shows identical creation and update values.
                folder.CreatedDate = folder.UpdatedDate = DateTime.UtcNow;
                folder.CreatedByPC = folder.UpdatedByPC = Configuration.Config.License.CustomerPC.Id;
                _dbContext.Folders.Add(folder);
                _dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Finds the folder by Id alone, without the scope filter used by the reads. It then copies
        /// Name and ParentId, re-stamps the scope column and sets the update fields. CreatedDate
        /// and CreatedByPC are left as stored.
        /// </summary>
        public void Update(Folder evlaViaClass)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var exist = _dbContext.Folders.FirstOrDefault(p => p.Id == evlaViaClass.Id);
                // When no row has that Id, nothing is changed, and the SaveChanges below has
                // nothing tracked to write.
                if (exist != null)
                {
                    exist.Name = evlaViaClass.Name;
                    exist.ParentId = evlaViaClass.ParentId;
                    if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.PC.ToString())
                    {
                        exist.PCId = Configuration.Config.License.CustomerPC.Id;
                    }
                    else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Site.ToString())
                    {
                        exist.SiteId = Configuration.Config.License.CustomerPC.CustomerSiteId;
                    }
                    else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Company.ToString())
                    {
                        exist.CompanyId = Configuration.Config.License.CompanyId;
                    }
                    else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Group.ToString())
                    {
                        exist.GroupId = Configuration.Config.License.CustomerPC.GroupId;
                    }
                    exist.UpdatedByPC = Configuration.Config.License.CustomerPC.Id;
                    exist.UpdatedDate = DateTime.UtcNow;
                }
                
                _dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Returns false when no folder has the Id. Otherwise it removes the folder and returns
        /// true once SaveChanges completes. As in Update, the lookup ignores the ConfigMode scope.
        /// </summary>
        public bool Delete(long Id)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {

                var exist = _dbContext.Folders.FirstOrDefault(p => p.Id == Id);
                if (exist == null)
                {
                    return false;
                }
                _dbContext.Folders.Remove(exist);
                _dbContext.SaveChanges();
            }
            return true;
        }

    }
}
