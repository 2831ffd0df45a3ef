/*
 * Stores and reads auto pick-and-ship records. Each call opens its own EvlaViaDBContext and scopes
 * records to the licensed PC, site, company or group, chosen by
 * Config.License.CustomerPC.ConfigMode. GetAll filters on the same scope id that Insert and Update
 * stamp, so a record written under one mode is read back only under that mode's id. UpdateAll
 * sends each item to Insert or Update depending on whether its Id is 0, and Delete removes a
 * record by Id.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class AutoPickAndShipRepository
    {
        /// <summary>
        /// Builds the query lazily and adds at most one scope filter. If ConfigMode matches none of
        /// the four mode names, the query stays unfiltered and every row is returned. ToList runs
        /// the query while the context is still open.
        /// </summary>
        public List<AutoPickAndShip> GetAll()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var collection = from autoPickAndShip in context.AutoPickAndShips
                                 select autoPickAndShip;

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    collection = collection.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    collection = collection.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    collection = collection.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    collection = collection.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                return collection.ToList();
            }
        }

        /// <summary>
        /// Method to add new AutoPickAndShip
        /// </summary>
        /// <param name="autoPickAndShip">AutoPickAndShip Entity</param>
        /// <returns>Returns Id(Inserted in DB) Added to DB</returns>
        public long Insert(AutoPickAndShip autoPickAndShip)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Only the id for the current mode is set, and the other three scope ids keep
                // whatever the caller passed in. An unmatched mode sets none of them.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    autoPickAndShip.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    autoPickAndShip.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    autoPickAndShip.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    autoPickAndShip.GroupId = Config.License.CustomerPC.GroupId;
                }

                // Both audit pairs start out equal, so a new row reads as created and last updated
                // by the same PC at the same UTC instant.
                autoPickAndShip.CreatedDate = autoPickAndShip.UpdatedDate = DateTime.UtcNow;
                autoPickAndShip.CreatedByPC = autoPickAndShip.UpdatedByPC = Config.License.CustomerPC.Id;
                context.AutoPickAndShips.Add(autoPickAndShip);
                context.SaveChanges();

                // Id is read after SaveChanges, by which point the database-generated key has been
                // written back onto the entity.
                return autoPickAndShip.Id;
            }
        }

        /// <summary>
        /// Method to Update AutoPickAndShip
        /// </summary>
        /// <param name="autoPickAndShip">AutoPickAndShip Entity</param>
        public void Update(AutoPickAndShip autoPickAndShip)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {

                // Loads the tracked row so that only the assigned properties change. An unknown Id
                // makes the method return without saving and without signalling anything.
                var autoPickAndShipObj = context.AutoPickAndShips.FirstOrDefault(p => p.Id == autoPickAndShip.Id);

                if (autoPickAndShipObj == null)
                    return;

                // Only Description and the four weight and dimension values are copied from the
                // input. All other fields on the stored row are kept.
                autoPickAndShipObj.Description = autoPickAndShip.Description;

                autoPickAndShipObj.Weight = autoPickAndShip.Weight;
                autoPickAndShipObj.Length = autoPickAndShip.Length;
                autoPickAndShipObj.Width = autoPickAndShip.Width;
                autoPickAndShipObj.Height = autoPickAndShip.Height;


                // Re-stamps the scope under the current mode, overwriting one scope id and leaving
                // the other three as stored.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    autoPickAndShipObj.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    autoPickAndShipObj.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    autoPickAndShipObj.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    autoPickAndShipObj.GroupId = Config.License.CustomerPC.GroupId;
                }

                autoPickAndShipObj.UpdatedByPC = Config.License.CustomerPC.Id;
                autoPickAndShipObj.UpdatedDate = DateTime.UtcNow;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Method to Update AutoPickAndShip
        /// </summary>
        /// <param name="lstAutoPickAndShip">AutoPickAndShip Entities</param>
        public void UpdateAll(List<AutoPickAndShip> lstAutoPickAndShip)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Each Insert or Update call opens and saves its own context, so items are
                // committed one at a time and a failure partway through leaves the earlier items
                // saved. For example, Ids [0, 5] insert a new row and then update row 5.
                foreach (var accessorial in lstAutoPickAndShip)
                {
                    if (accessorial.Id == 0)
                    {
                        Insert(accessorial);
                    }
                    else
                    {
                        Update(accessorial);
                    }
                }
            }
        }

        /// <summary>
        /// Method to Delete AutoPickAndShip using Id
        /// </summary>
        /// <param name="Id">AutoPickAndShip Id</param>
        public bool Delete(long Id)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // A missing Id returns false without touching the database. A return of true means
                // the row was removed and the removal saved.
                var autoPickAndShip = context.AutoPickAndShips.FirstOrDefault(p => p.Id == Id);

                if (autoPickAndShip == null)
                    return false;

                context.AutoPickAndShips.Remove(autoPickAndShip);
                context.SaveChanges();
            }
            return true;
        }
    }
}
