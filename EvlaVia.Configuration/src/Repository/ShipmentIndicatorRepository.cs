/*
 * Reads, creates, changes and removes ShipmentIndicator rows, scoping each row to the current
 * license's PC, site, company or group according to Config.License.CustomerPC.ConfigMode. Each
 * public method opens and disposes its own EvlaViaDBContext, so no tracked state is shared between
 * calls. GetAll filters by the column that matches the mode and, when nothing matches, seeds one
 * default indicator through Insert. Insert and Update stamp that same owner column, which is what
 * makes their rows visible to later GetAll calls in the same mode.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class ShipmentIndicatorRepository
    {
        public List<ShipmentIndicator> GetAll()
        {
            using (EvlaViaDBContext _EvlaViaDBContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The query is deferred, so the Where clauses below compose into one database
                // query that runs at ToList.
                var list = _EvlaViaDBContext.ShipmentIndicators.Select(item => item);

                // A mode string matching none of the four branches leaves the query unfiltered and
                // returns every row.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    list = list.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    list = list.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    list = list.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    list = list.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                var data = list.ToList();

                // Insert default data if the list is empty
                if (data.Count == 0)
                {
                    // Seeding a default row means callers never receive an empty list from this
                    // method.
                    ShipmentIndicator entity = new ShipmentIndicator();
                    entity.Indicator = "Print Shipping Labels/BOL";

                    // Insert uses its own context and stamps the owner column for the current
                    // mode, so the next GetAll in that mode finds this row instead of seeding
                    // again.
                    Insert(entity);

                    // After Insert the entity carries the database-generated Id, so callers can
                    // update or delete it directly.
                    data.Add(entity);
                }
                

                return data;

            }


        }

        public long Insert(ShipmentIndicator shipmentIndicator)
        {
            using (EvlaViaDBContext _EvlaViaDBContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // These branches mirror GetAll's filters, and only one owner column is set for a
                // given mode.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    shipmentIndicator.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    shipmentIndicator.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    shipmentIndicator.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    shipmentIndicator.GroupId = Config.License.CustomerPC.GroupId; ;
                }

                // The created and updated fields share one UTC timestamp, and both creator fields
                // hold the current PC id.
                shipmentIndicator.CreatedDate = shipmentIndicator.UpdatedDate = DateTime.UtcNow;
                shipmentIndicator.CreatedByPC = shipmentIndicator.UpdatedByPC = Config.License.CustomerPC.Id;

                _EvlaViaDBContext.ShipmentIndicators.Add(shipmentIndicator);
                _EvlaViaDBContext.SaveChanges();

                // SaveChanges writes the generated key back onto the entity, which is why Id is
                // read only after it.
                return shipmentIndicator.Id;
            }

        }

        public void Update(ShipmentIndicator shipmentIndicator)
        {
            using (EvlaViaDBContext _EvlaViaDBContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The lookup matches on Id alone, without the mode filter that GetAll applies.
                var data = _EvlaViaDBContext.ShipmentIndicators.FirstOrDefault(p => p.Id == shipmentIndicator.Id);
                if (data == null) { return; }

                // Indicator is the only value copied from the argument; its other fields are
                // ignored.
                data.Indicator = shipmentIndicator.Indicator;

                // Only the owner column for the current mode is reassigned, and columns set under
                // another mode are left as they were.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    data.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    data.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    data.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    data.GroupId = Config.License.CustomerPC.GroupId; ;
                }
                data.UpdatedByPC = Config.License.CustomerPC.Id;
                data.UpdatedDate = DateTime.UtcNow;

                _EvlaViaDBContext.SaveChanges();


            }
        }

        public bool Delete(long id)
        {
            using (EvlaViaDBContext _EvlaViaDBContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {

                var data = _EvlaViaDBContext.ShipmentIndicators.FirstOrDefault(p => p.Id == id);

                // A missing row returns false; reaching the end after SaveChanges returns true.
                if (data == null)
                    return false;

                _EvlaViaDBContext.ShipmentIndicators.Remove(data);

                _EvlaViaDBContext.SaveChanges();
            }
            return true;
        }
    }
}
