/*
 * Records and reports end-of-day site close runs. Most methods open a short-lived context on the
 * central connection string. Insert opens a run as a header row flagged IsClosing, plus one detail
 * row per shipment. EndEODSiteClose clears that flag, and IsAnotherCloseoutRunning reads the
 * newest flagged row for the first licensed site to decide whether a run is still active. Search
 * builds one deferred query that projects each run with its shipment count and narrows it by the
 * filter fields. It then fills display text in memory and sorts by id.
 */
using EvlaVia.Common.Models.EOD;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace EvlaVia.SLC.Library.Repository
{
    public class EODSiteCloseRepository
    {
        #region Public Methods

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public EODSiteClose GetByPK(long Id)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return context.EODSiteCloses.FirstOrDefault(p => p.Id == Id);
            }
        }

        public List<EODSiteClose> GetAll()
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return context.EODSiteCloses.ToList();
            }
        }

        /// <summary>
        /// Reports a run as active only when the newest still-flagged row for this site began 30
        /// minutes ago or less. Because of this, a run that never reached EndEODSiteClose stops
        /// blocking others once that time has passed. For example, a run started at 10:00 and
        /// checked at 10:31 gives 31 minutes, so the result is false.
        /// </summary>
        public bool IsAnotherCloseoutRunning()
        {
            int eodTimeoutMinutes = 30;
            // Only the first licensed customer site is considered. SiteId is stored as text, so
            // the site is matched by the string form of its id.
            long siteId = Config.License.CustomerSites.FirstOrDefault().Id;

            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // Ordering by InitiatedAt descending before FirstOrDefault picks the most recently
                // started row that is still flagged.
                EODSiteClose eodSiteClose = context.EODSiteCloses.OrderByDescending(p => p.InitiatedAt).FirstOrDefault(p => p.SiteId == siteId.ToString() && p.IsClosing == true);

                if (eodSiteClose == null)
                {
                    return false; // Don't have any running EODSiteClose
                }

                // Uses local time, the same clock Insert uses to stamp InitiatedAt.
                TimeSpan duration = DateTime.Now.Subtract(eodSiteClose.InitiatedAt);

                if(duration.TotalMinutes > eodTimeoutMinutes)
                {
                    return false;  // EODSiteClose running for more than 30 mins.
                }

                return true; // EODSiteClose running
            }
        }

        /// <summary>
        /// Does nothing when the id is not found.
        /// </summary>
        public void EndEODSiteClose(long eodSiteCloseId)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                EODSiteClose eodSiteClose = context.EODSiteCloses.FirstOrDefault(p => p.Id == eodSiteCloseId);
                if(eodSiteClose != null)
                {
                    eodSiteClose.IsClosing = false;
                    context.SaveChanges();
                }

            }
        }

        /// <summary>
        /// Writes through the caller's connection string instead of the central one. The returned
        /// Id is the value filled in by SaveChanges.
        /// </summary>
        public long Insert(string connectionString, EODSiteClose eodSiteClose)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(connectionString))
            {      
                context.EODSiteCloses.Add(eodSiteClose);
                context.SaveChanges();
                return eodSiteClose.Id;
            }
        }

        /// <summary>
        /// Opens a new run stamped with the first licensed site, this PC's name and the current
        /// local time, then links each given shipment to it.
        /// </summary>
        public long Insert(bool isFormula, string eodFormulaName, List<SLCShipmentInformation> lstEODShipmentInformation)
        {

            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {

                EODSiteClose eodSiteClose = new EODSiteClose();
                eodSiteClose.IsClosing = true;
                eodSiteClose.SiteId = Config.License.CustomerSites.FirstOrDefault().Id.ToString();
                eodSiteClose.StationId = Config.License.CustomerPC.PCName;
                eodSiteClose.InitiatedAt = DateTime.Now;
                eodSiteClose.IsFormula = isFormula;
                eodSiteClose.FormulaName = eodFormulaName;

                context.EODSiteCloses.Add(eodSiteClose);
                // This first save must come before the detail rows are built, because it produces
                // the generated Id that each detail row refers to.
                context.SaveChanges();

                // An empty list leaves a header with no detail rows, and Search then reports zero
                // shipments for it.
                foreach(SLCShipmentInformation eodShipment in lstEODShipmentInformation)
                {
                    EODSiteCloseDetail eodSiteCloseDetail = new EODSiteCloseDetail();
                    eodSiteCloseDetail.EODShipmentInformation_Id = eodShipment.Id;
                    eodSiteCloseDetail.EODSiteClose_Id = eodSiteClose.Id;

                    context.EODSiteCloseDetails.Add(eodSiteCloseDetail);
                }
                context.SaveChanges();

                return eodSiteClose.Id;
            }
        }
        #endregion

        #region Reporting


        public List<EODSiteCloseModel> Search(LogViewerFilter filters)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {

                // Nothing runs yet. NumberOfShipments becomes a per-run count of detail rows,
                // evaluated together with the filters added below.
                var queryOut = context.EODSiteCloses.Select(eodSiteClose => new EODSiteCloseModel
                {
                    Id = eodSiteClose.Id,
                    SiteId = eodSiteClose.SiteId,
                    IsClosing = eodSiteClose.IsClosing,
                    StationId = eodSiteClose.StationId,
                    InitiatedAt = eodSiteClose.InitiatedAt,
                    IsFormula = eodSiteClose.IsFormula,
                    FormulaName = eodSiteClose.FormulaName,
                    NumberOfShipments = context.EODSiteCloseDetails.Count(p => p.EODSiteClose_Id == eodSiteClose.Id)

                });

                // Filter By Date / Formula
                if (filters.Filter != "All")
                {
                    // A Filter value other than All, Date or Formula adds no type filter.
                    if (filters.Filter == "Date")
                    {
                        queryOut = queryOut.Where(p => p.IsFormula == false);
                    }
                    else if (filters.Filter == "Formula")
                    {
                        queryOut = queryOut.Where(p => p.IsFormula == true);
                    }
                }

                // Filter By Staus
                if (filters.ShowOnlyCompletedShipment)
                {
                    // ShowOnlyCompletedShipment takes precedence, so Status is ignored whenever it
                    // is set.
                    queryOut = queryOut.Where(p => p.IsClosing == false);
                }else if (!string.IsNullOrEmpty(filters.Status))
                {
                    // Status values other than Completed and Running add no filter.
                    if(filters.Status == "Completed")
                    {
                        queryOut = queryOut.Where(p => p.IsClosing == false);
                    } else if (filters.Status == "Running")
                    {
                        queryOut = queryOut.Where(p => p.IsClosing == true);
                    }
                }

                // Filter By SiteName
                if (!string.IsNullOrEmpty(filters.SiteName))
                {
                    queryOut = queryOut.Where(p => p.SiteId == filters.SiteName);
                }

                // Filter By Station
                if (!string.IsNullOrEmpty(filters.Stations))
                {
                    queryOut = queryOut.Where(p => p.StationId == filters.Stations);
                }

                // Filter By Date Range
                if (!string.IsNullOrEmpty(filters.FromDate))
                {
                    // Appending midnight makes the lower bound inclusive from the start of
                    // FromDate. Text that cannot be parsed skips this filter.
                    if (DateTime.TryParse(filters.FromDate + " 00:00", out DateTime fromDate))
                    {
                        queryOut = queryOut.Where(p => p.InitiatedAt >= fromDate);
                    }
                }
                if (!string.IsNullOrEmpty(filters.ToDate))
                {
                    if (DateTime.TryParse(filters.ToDate + " 00:00", out DateTime toDate))
                    {
                        // The upper bound is the start of the following day and is exclusive, so
                        // all of ToDate is kept. For example, a ToDate of 03/05 keeps runs before
                        // 03/06 00:00.
                        DateTime nextDay = toDate.AddDays(1);
                        queryOut = queryOut.Where(p => p.InitiatedAt < nextDay);
                    }
                }

               

                // Runs the query, so every filter above is applied at this point.
                var listOut = queryOut.ToList();

                foreach (var log in listOut)
                {
                    // These labels are set on the loaded rows, and the formatting happens in
                    // memory.
                    log.InitiatedAtStr = string.Format("{0:MM/dd/yyyy HH:mm}", log.InitiatedAt);
                    if (log.IsFormula)
                    {
                        log.IsFormulaStr = "By Formula";
                    } else
                    {
                        log.IsFormulaStr = "By Date";
                    }
                    if (log.IsClosing)
                    {
                        log.Status = "Running";
                    }else
                    {
                        log.Status = "Completed";
                    }
                }

                // Sorts in memory so the highest id, normally the newest run, comes first.
                return listOut.OrderByDescending(p => p.Id).ToList();
            }
        }
        #endregion
    }
}
