/*
 * Reads, adds, edits and removes carrier match rows, each of which ties a match text to a carrier
 * service and a package. Nearly every query is limited to the part of the data owned by the
 * licensed PC, site, company or group. Every public method opens its own EvlaViaDBContext and
 * disposes it on return, so no entity stays tracked between calls. The scope comes from
 * Config.License.CustomerPC.ConfigMode, read in each method. The same four-way branch either
 * filters queries by one id column or stamps that column on saved rows. Insert calls
 * IsCarrierMatchPerLicenseCarrier before saving, and two cleanup methods remove rows whose carrier
 * or carrier service no longer applies.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EvlaVia.Configuration.Repository
{
    /// <summary>
    /// Holds no fields, so an instance carries no state between calls; all state lives in the
    /// database and in Config.License.
    /// </summary>
    public class CarrierMatchesRepository
    {
        #region Methods

        /// <summary>
        /// Gets all carrier matches.
        /// </summary>
        /// <returns></returns>
        public List<CarrierMatch> GetAll()
        {
            // Because the context is disposed on return, the returned entities are no longer
            // tracked, and changing one does nothing until it is passed to Update.
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The identity Select only turns the set into an IQueryable variable, so the Where
                // calls below can be assigned back to it; nothing runs against the database until
                // ToList.
                var items = ctx.CarrierMatches.Select(apiAccount => apiAccount);

                // ConfigMode is a string compared with the enum member names, so the test is exact
                // and case-sensitive. A mode equal to none of the four names adds no filter, and
                // rows of every scope come back. Example: mode "Site" with CustomerSiteId 7 keeps
                // only rows whose SiteId is 7.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    // Only the column for the current mode is tested, so rows stamped while
                    // another mode was active stay hidden unless they also hold this id.
                    items = items.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    items = items.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    items = items.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    items = items.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                return items.ToList();
            }
        }

        /// <summary>
        /// GetByMatch carrier match.
        /// </summary>
        /// <name="match">match name.</name>
        /// <returns></returns>
        public CarrierMatch GetByMatch(string match)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var items = ctx.CarrierMatches.Select(apiAccount => apiAccount);

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    items = items.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    items = items.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    items = items.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    items = items.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                // The stored Match is lower-cased but not trimmed, while the argument is both. So
                // "  Ground " becomes "ground" and matches a stored "GROUND" but not a stored "
                // Ground". No ordering is applied, so which of several equal matches is returned
                // is left to the database; null comes back when none is found.
                return items.FirstOrDefault(p => p.Match.ToLower() == match.ToLower().Trim());
            }
        }

        /// <summary>
        /// GetByCarrierServiceId carrier match.
        /// </summary>
        /// <name="carrierServiceId">carrier service id.</name>
        /// <returns></returns>
        public CarrierMatch GetByCarrierServiceId(string carrierName, long carrierServiceId)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var items = ctx.CarrierMatches.Select(apiAccount => apiAccount);

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    items = items.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    items = items.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    items = items.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    items = items.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                // Both conditions must hold: the service id, and the carrier name on the related
                // CarrierService compared as given, with no lower-casing or trimming. A known
                // service id under another carrier name yields null.
                return items.FirstOrDefault(p => p.CarrierService_Id == carrierServiceId && p.CarrierService.Carrier == carrierName);
            }
        }

        /// <summary>
        /// Checks whether a carrier match exists for a carrier available in license.
        /// </summary>
        /// <name="match">The match.</name>
        /// <returns></returns>
        public bool IsCarrierMatchPerLicenseCarrier(string match, List<string> lstSupportedCarriers)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The text is matched the same way as in GetByMatch, and the carrier of the linked
                // service must be in lstSupportedCarriers, so an empty list always makes the
                // result false. Any carrier in the list counts, not only the one the caller is
                // about to use.
                var items = ctx.CarrierMatches.Where(carrierMatches => carrierMatches.Match.ToLower() == match.ToLower().Trim() &&
                    lstSupportedCarriers.Contains(carrierMatches.CarrierService.Carrier));

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    items = items.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    items = items.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    items = items.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    items = items.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                // Count runs as a count query in the database; any positive count, one or many,
                // gives true.
                if (items.Count() == 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Removes carrier match for un supported carriers.
        /// Used after import a new license to delete carrier match for the carrier that the new license doesnt have.
        /// </summary>
        /// <name="lstSupportedCarriers">The LST supported carriers.</name>
        public void DeleteCarrierMatchForUnSupportedCarriers(List<string> lstSupportedCarriers)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                 // Selects rows whose service's carrier is absent from lstSupportedCarriers.
                 // Example: the list ["A","B"] leaves rows for A and B and selects those for C,
                 // while an empty list selects every row in the current scope.
                 var items = ctx.CarrierMatches.Where(carrierMatches => lstSupportedCarriers.Contains(carrierMatches.CarrierService.Carrier) == false);

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    items = items.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    items = items.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    items = items.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    items = items.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                // The rows are loaded with ToList before RemoveRange so the context tracks them,
                // and one SaveChanges removes them all; if none match, nothing is deleted. Only
                // the current scope is cleaned, and rows of other PCs, sites, companies or groups
                // stay.
                ctx.CarrierMatches.RemoveRange(items.ToList());
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes, within the current scope, the carrier matches whose CarrierService_Id points at
        /// no row left in CarrierServices.
        /// </summary>
        public void RemoveCarrierMatchForDeletedCarrierService()
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Every service id is loaded into memory without a scope filter and then passed to
                // the Contains of the next query, so that query carries the whole id list.
                var lstAvailableCarrierServicesIds = ctx.CarrierServices.Select(p => p.Id).ToList();
                var carrierMatchesQueryable = ctx.CarrierMatches.Where(carrierMatches => lstAvailableCarrierServicesIds.Contains(carrierMatches.CarrierService_Id) == false);

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    carrierMatchesQueryable = carrierMatchesQueryable.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    carrierMatchesQueryable = carrierMatchesQueryable.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    carrierMatchesQueryable = carrierMatchesQueryable.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    carrierMatchesQueryable = carrierMatchesQueryable.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                // Loading the rows first lets the context mark each one as deleted; the single
                // SaveChanges below writes all the deletes.
                var carrierMatches = carrierMatchesQueryable.ToList();

                ctx.CarrierMatches.RemoveRange(carrierMatches);
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Gets by carrier.
        /// </summary>
        /// <name="carrierName">.</name>
        /// <returns></returns>
        public List<CarrierMatchModel> GetByCarrier(string carrierName)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The join keeps only matches whose service exists and whose Carrier equals
                // carrierName exactly, orders them by the match Id, and copies the service's
                // ServiceName into each model.
                var items = (from carrierMatch in ctx.CarrierMatches
                             join carrierServices in ctx.CarrierServices on carrierMatch.CarrierService_Id equals carrierServices.Id
                             where carrierServices.Carrier == carrierName
                             orderby carrierMatch.Id
                             select new CarrierMatchModel
                             {
                                 // The four scope ids are copied into the model because the scope
                                 // filter below runs on the projected CarrierMatchModel, not on
                                 // the entity; leaving one out of the projection would break the
                                 // filter for its mode.
                                 CarrierService_Id = carrierMatch.CarrierService_Id,
                                 Match = carrierMatch.Match,
                                 Package_Id = carrierMatch.Package_Id,
                                 IsEarlyAM = carrierMatch.IsEarlyAM,
                                 IsOffersSatDelivery = carrierMatch.IsOffersSatDelivery,
                                 IsOffersSunDelivery = carrierMatch.IsOffersSunDelivery,
                                 Id = carrierMatch.Id,
                                 ServiceName = carrierServices.ServiceName,
                                 PCId = carrierMatch.PCId,
                                 SiteId = carrierMatch.SiteId,
                                 CompanyId = carrierMatch.CompanyId,
                                 GroupId = carrierMatch.GroupId
                             });

                // The scope filter is appended to the joined query and still runs as part of it
                // when ToList is called.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    items = items.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    items = items.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    items = items.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    items = items.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                return items.ToList();
            }
        }

        /// <summary>
        /// Gets the carrier match by Carrier and service name.
        /// </summary>
        /// <name="carrier">.</name>
        /// <returns></returns>
        public List<CarrierMatchModel> GetByCarrierServiceName(string serviceName, string carrier)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Uses the same join and projection as GetByCarrier, but the service name must
                // also equal serviceName exactly, so the list holds every match mapped to that one
                // service of that carrier in the current scope.
                var items = (from carrierMatch in ctx.CarrierMatches
                             join carrierServices in ctx.CarrierServices on carrierMatch.CarrierService_Id equals carrierServices.Id
                             where carrierServices.Carrier == carrier && carrierServices.ServiceName == serviceName
                             orderby carrierMatch.Id
                             select new CarrierMatchModel
                             {
                                 CarrierService_Id = carrierMatch.CarrierService_Id,
                                 Match = carrierMatch.Match,
                                 Package_Id = carrierMatch.Package_Id,
                                 IsEarlyAM = carrierMatch.IsEarlyAM,
                                 IsOffersSatDelivery = carrierMatch.IsOffersSatDelivery,
                                 IsOffersSunDelivery = carrierMatch.IsOffersSunDelivery,
                                 Id = carrierMatch.Id,
                                 ServiceName = carrierServices.ServiceName,
                                 PCId = carrierMatch.PCId,
                                 SiteId = carrierMatch.SiteId,
                                 CompanyId = carrierMatch.CompanyId,
                                 GroupId = carrierMatch.GroupId
                             });

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    items = items.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    items = items.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    items = items.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    items = items.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                return items.ToList();
            }
        }


        /// <summary>
        /// Inserts the specified carrier match.
        /// </summary>
        /// <name="carrierMatch">The carrier match.</name>
        /// <returns></returns>
        public long Insert(CarrierMatch carrierMatch, List<string> lstSupportedCarriers)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The duplicate check runs in its own context, separate from ctx, before anything
                // is added. If the match text, compared lower-cased and trimmed, already exists in
                // the current scope under any carrier in lstSupportedCarriers, nothing is saved
                // and 0 is returned.
                if (IsCarrierMatchPerLicenseCarrier(carrierMatch.Match, lstSupportedCarriers))
                {
                    return 0;
                }

                // Only the id column for the active mode is set; the other three keep whatever the
                // caller put in the entity. If the mode matches none of the four names, no scope
                // id is written.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    carrierMatch.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    carrierMatch.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    carrierMatch.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    carrierMatch.GroupId = Config.License.CustomerPC.GroupId;
                }

                // The created and updated stamps share one UtcNow value and the current PC id, so
                // a new row starts with equal created and updated fields.
                carrierMatch.CreatedDate = carrierMatch.UpdatedDate = DateTime.UtcNow;
                carrierMatch.CreatedByPC = carrierMatch.UpdatedByPC = Config.License.CustomerPC.Id;

                ctx.CarrierMatches.Add(carrierMatch);

                ctx.SaveChanges();
                // The Id is read only after SaveChanges has written the row.
                return carrierMatch.Id;
            }
        }

        /// <summary>
        /// Updates the specified carrier match.
        /// </summary>
        /// <name="carrierMatch">The carrier match.</name>
        public void Update(CarrierMatch carrierMatch)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The row is found by Id alone, without the scope filter the read methods use. It
                // is loaded into this context so that the property changes below are tracked and
                // written by SaveChanges.
                var carrierMatchFromDB = ctx.CarrierMatches.FirstOrDefault(p => p.Id == carrierMatch.Id);

                if (carrierMatchFromDB == null)
                {
                    // A missing Id returns silently, so the caller gets no sign that nothing was
                    // updated.
                    return;
                }

                // Only these six fields come from the argument; CreatedDate, CreatedByPC and the
                // scope columns other than the current one stay as stored. Unlike Insert, no
                // duplicate-text check is made here.
                carrierMatchFromDB.Match = carrierMatch.Match;
                carrierMatchFromDB.CarrierService_Id = carrierMatch.CarrierService_Id;
                carrierMatchFromDB.Package_Id = carrierMatch.Package_Id;
                carrierMatchFromDB.IsOffersSatDelivery = carrierMatch.IsOffersSatDelivery;
                carrierMatchFromDB.IsOffersSunDelivery = carrierMatch.IsOffersSunDelivery;
                carrierMatchFromDB.IsEarlyAM = carrierMatch.IsEarlyAM;

                // The row is stamped with the current scope id, so after the edit it is visible to
                // the current PC, site, company or group even if it was saved under another.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    carrierMatchFromDB.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    carrierMatchFromDB.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    carrierMatchFromDB.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    carrierMatchFromDB.GroupId = Config.License.CustomerPC.GroupId;
                }

                // Only the update stamps change; the created fields keep their insert values.
                carrierMatchFromDB.UpdatedByPC = Config.License.CustomerPC.Id;
                carrierMatchFromDB.UpdatedDate = DateTime.UtcNow;

                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes the specified the carrier match.
        /// </summary>
        /// <name="id">.</name>
        /// <returns></returns>
        public bool Delete(long id)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // As in Update, the lookup is by Id only and ignores the current scope.
                var carrierMatchFromDB = ctx.CarrierMatches.FirstOrDefault(p => p.Id == id);

                if (carrierMatchFromDB == null)
                {
                    // False means no row had that Id; true is returned only after SaveChanges
                    // completes.
                    return false;
                }

                ctx.CarrierMatches.Remove(carrierMatchFromDB);
                ctx.SaveChanges();
            }
            return true;
        }
        #endregion
    }
}
