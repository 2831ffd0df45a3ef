/*
 * Reads and writes resources and their per-PC mappings through EvlaViaDBContext. Every method
 * opens its own context from ConnectionString.EvlaViaDB and disposes it before returning, so
 * nothing returned is still tracked by a live context. Queries marked as current-PC read
 * Config.License.CustomerPC, so that license state must be loaded before they run. Several queries
 * join mappings to resources on EvlaViaResource_Id and project EvlaViaResourceMappingModel rows.
 * Writes either add entities and hand back the Id filled in by the save, or load a row by Id, copy
 * selected fields and save.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.EvlaViaDB;
using EvlaVia.Configuration.Models;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    /// <summary>
    /// Holds no fields, so calls share no state; each method is a separate round trip with its own
    /// save.
    /// </summary>
    public class EvlaViaResourceRepository
    {
        #region Resource

        public List<EvlaViaResource> GetAll()
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Returns every resource row, unfiltered and unordered.
                return db.EvlaViaResources.Select(account => account).ToList();
            }
        }

        public EvlaViaResource GetResourceByName(string name)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Returns null when no name matches; with several matches, whichever row the query
                // yields first, since no ordering is applied.
                return db.EvlaViaResources.FirstOrDefault(p => p.ResourceName == name);
            }
        }

        public List<EvlaViaResourceMappingModel> GetAllEvlaViaResourceMappingByType(string type)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The inner join drops mappings whose resource row is missing; only the current
                // PC's mappings of the given type are kept, sorted by resource name. EvlaViaPC_Id,
                // Type and Description are not set on the returned models.
                return db.EvlaViaResourceMappings.Join(db.EvlaViaResources, evlaviaResourceMapping => evlaviaResourceMapping.EvlaViaResource_Id, evlaViaResource => evlaViaResource.Id, (evlaviaResourceMapping, evlaViaResource) => new { evlaviaResourceMapping, evlaViaResource }).Where(w => w.evlaViaResource.Type == type && w.evlaviaResourceMapping.EvlaViaPC_Id == Config.License.CustomerPC.Id).OrderBy(x => x.evlaViaResource.ResourceName).Select(z => new EvlaViaResourceMappingModel { Id = z.evlaviaResourceMapping.Id, EvlaViaResource_Id = z.evlaviaResourceMapping.EvlaViaResource_Id, ResourceName = z.evlaViaResource.ResourceName, ResourceValue = z.evlaviaResourceMapping.ResourceValue, ConfigFieldName = z.evlaviaResourceMapping.ConfigFieldName }).ToList();
            }
        }

        public EvlaViaResourceMappingModel GetEvlaViaResourceMappingByNameAndType(string type, string resourceName)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Same join and current-PC filter as the list version, narrowed to one name;
                // returns null if none match. Every candidate shares that name, so the OrderBy
                // does not decide which of several duplicates comes back.
                return db.EvlaViaResourceMappings.Join(db.EvlaViaResources, evlaviaResourceMapping => evlaviaResourceMapping.EvlaViaResource_Id, evlaViaResource => evlaViaResource.Id, (evlaviaResourceMapping, evlaViaResource) => new { evlaviaResourceMapping, evlaViaResource }).Where(w => w.evlaViaResource.Type == type && w.evlaviaResourceMapping.EvlaViaPC_Id == Config.License.CustomerPC.Id && w.evlaViaResource.ResourceName == resourceName).OrderBy(x => x.evlaViaResource.ResourceName).Select(z => new EvlaViaResourceMappingModel { Id = z.evlaviaResourceMapping.Id, EvlaViaResource_Id = z.evlaviaResourceMapping.EvlaViaResource_Id, ResourceName = z.evlaViaResource.ResourceName, ResourceValue = z.evlaviaResourceMapping.ResourceValue, ConfigFieldName = z.evlaviaResourceMapping.ConfigFieldName }).FirstOrDefault();
            }
        }

        public List<EvlaViaResourceMappingModel> GetEvlaViaResourceMappingByCustomerPCIds(List<int> pcIds)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Not limited to the current PC: pcIds {3, 7} returns the mappings of both PCs,
                // and an empty list returns an empty result. Unlike the other joins this also
                // fills EvlaViaPC_Id, Type and Description, and applies no ordering.
                return db.EvlaViaResourceMappings.Join(db.EvlaViaResources, evlaviaResourceMapping => evlaviaResourceMapping.EvlaViaResource_Id, evlaViaResource => evlaViaResource.Id, (evlaviaResourceMapping, evlaViaResource) => new { evlaviaResourceMapping, evlaViaResource }).Where(w => pcIds.Contains(w.evlaviaResourceMapping.EvlaViaPC_Id)).Select(z => new EvlaViaResourceMappingModel { Id = z.evlaviaResourceMapping.Id, EvlaViaResource_Id = z.evlaviaResourceMapping.EvlaViaResource_Id,EvlaViaPC_Id=z.evlaviaResourceMapping.EvlaViaPC_Id, ResourceName = z.evlaViaResource.ResourceName, ResourceValue = z.evlaviaResourceMapping.ResourceValue, ConfigFieldName = z.evlaviaResourceMapping.ConfigFieldName,
                 Type=z.evlaViaResource.Type,Description=z.evlaViaResource.Description}).ToList();
            }
        }

        #endregion Resource

        #region EvlaViaResourceMapping

        public List<EvlaViaResourceMapping> GetAllEvlaViaResourceMapping()
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Returns mappings of every PC, not only the current one.
                return db.EvlaViaResourceMappings.ToList();
            }
        }

        public List<EvlaViaResourceMapping> GetAllEvlaViaResourceMappingByResourceId(int resourceId)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Covers every PC, whereas GetResourceMappingByResourceId is limited to the
                // current PC.
                return db.EvlaViaResourceMappings.Where(p => p.EvlaViaResource_Id == resourceId).ToList();
            }
        }

        public EvlaViaResourceMapping GetResourceMappingByResourceId(int resourceId)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Null when the current PC has no mapping for this resource.
                return db.EvlaViaResourceMappings.FirstOrDefault(p => p.EvlaViaResource_Id == resourceId && p.EvlaViaPC_Id == Config.License.CustomerPC.Id);
            }
        }

        public EvlaViaResource GetResourceByType(string type)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Several resources can share a type; with no ordering, which one comes back is
                // not fixed.
                return db.EvlaViaResources.FirstOrDefault(r=>r.Type==type);
            }
        }

        public EvlaViaResourceMapping GetResourceMappingByConfigFieldName(string configFieldName)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Scoped to the current PC, so the same field name on another PC is not found.
                return db.EvlaViaResourceMappings.FirstOrDefault(p => (p.ConfigFieldName == configFieldName && p.EvlaViaPC_Id == Config.License.CustomerPC.Id));
            }
        }

        public EvlaViaResourceMapping GetResourceMappingById(int id)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Looks up by key regardless of which PC owns the mapping.
                return db.EvlaViaResourceMappings.FirstOrDefault(p => (p.Id == id));
            }
        }

        public List<CustomerReporting> GetResourceMappingDocumentsByMappingId(int resourceId)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Builds the query lazily; each branch below only narrows it, and nothing runs
                // until ToList.
                var documents = db.CustomerReportings.Where(document => document.Resource_Id == resourceId);
                // ConfigMode is stored as a string and compared with the enum member names to pick
                // the scope column. For example, "Site" keeps rows whose SiteId equals the PC's
                // CustomerSiteId. A mode matching none of the four leaves every document of the
                // resource in the result.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    documents = documents.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    documents = documents.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    // Company scope reads CompanyId from the license itself rather than from
                    // CustomerPC.
                    documents = documents.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    documents = documents.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                return documents.ToList();
            }
        }

        #endregion EvlaViaResourceMapping

        #region save operations

        public int Insert(EvlaViaResource evlaViaResource)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                db.EvlaViaResources.Add(evlaViaResource);
                db.SaveChanges();
                // SaveChanges writes the generated key back into the passed entity, so the
                // caller's object and the return value both carry the new Id.
                return evlaViaResource.Id;
            }
        }

        public long InsertResourceMapping(EvlaViaResourceMapping evlaViaResourceMapping)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                db.EvlaViaResourceMappings.Add(evlaViaResourceMapping);
                db.SaveChanges();
                // As with Insert, the Id is read from the entity after the save filled it in.
                return evlaViaResourceMapping.Id;
            }
        }

        /// <summary>
        /// Updates resource based on provided list
        /// </summary>
        /// <param name="lstResources"></param>
        public void UpdateAll(List<EvlaViaResource> lstResources)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var resource in lstResources)
                {
                    // An Id of 0 marks a new row. Each Insert or Update call opens its own context
                    // and saves on its own, so a failure part-way through leaves the earlier items
                    // saved.
                    if (resource.Id == 0)
                        Insert(resource);
                    else
                        Update(resource);
                }
            }
        }

        /// <summary>
        /// Update resource based on resource object
        /// </summary>
        /// <param name="resource"></param>
        public void Update(EvlaViaResource resource)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var found = db.EvlaViaResources.FirstOrDefault(p => p.Id == resource.Id);
                // A resource that no longer exists is skipped silently, with no insert and no
                // error.
                if (found == null) return;
                // Only name, type and description are copied; any other field on the passed object
                // is ignored.
                found.ResourceName = resource.ResourceName;
                found.Type = resource.Type;
                found.Description = resource.Description;
                db.SaveChanges();
            }
        }

        public void UpdateResourceMapping(EvlaViaResourceMapping resourceMapping)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var found = db.EvlaViaResourceMappings.FirstOrDefault(p => p.Id == resourceMapping.Id);
                // Missing mappings are ignored silently.
                if (found == null) return;
                // Only ResourceValue changes; the resource link, PC and ConfigFieldName stay as
                // stored.
                found.ResourceValue = resourceMapping.ResourceValue;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Delete resource based on Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool Delete(long Id)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var account = db.EvlaViaResources.FirstOrDefault(p => p.Id == Id);

                // Returns false when no row has this Id; nothing is removed in that case.
                if (account == null)
                    return false;

                db.EvlaViaResources.Remove(account);
                db.SaveChanges();
            }
            // Reached only after the row was removed and saved.
            return true;
        }

        public bool DeleteResourceMapping(long Id)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var account = db.EvlaViaResourceMappings.FirstOrDefault(p => p.Id == Id);

                // Returns false for an unknown Id, leaving the table unchanged.
                if (account == null)
                    return false;

                db.EvlaViaResourceMappings.Remove(account);
                db.SaveChanges();
            }
            return true;
        }

        public void DeleteAll()
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Loads every resource into memory so RemoveRange can mark them all; this is not
                // limited to the current PC.
                var list = db.EvlaViaResources.Select(evlaViaResource => evlaViaResource).ToList();
                db.EvlaViaResources.RemoveRange(list);
                db.SaveChanges();
            }
        }

        public void DeleteAllResourceMapping()
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Clears the mappings of every PC, not only the current one.
                var list = db.EvlaViaResourceMappings.Select(evlaViaResource => evlaViaResource).ToList();
                db.EvlaViaResourceMappings.RemoveRange(list);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Inserts all reosurce based on provided list
        /// </summary>
        /// <param name="lstPackageTypes"></param>
        public void InsertAll(List<EvlaViaResource> lstPackageTypes)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // One SaveChanges covers the whole list, so all the rows are written together,
                // unlike UpdateAll, which saves each item separately.
                db.EvlaViaResources.AddRange(lstPackageTypes);
                db.SaveChanges();
            }
        }

        public void InsertAllResourceMapping(List<EvlaViaResourceMapping> lstMapping)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Added as a batch and written by a single save; the mappings' PC ids are taken as
                // given.
                db.EvlaViaResourceMappings.AddRange(lstMapping);
                db.SaveChanges();
            }
        }

        #endregion save operations
    }
}
