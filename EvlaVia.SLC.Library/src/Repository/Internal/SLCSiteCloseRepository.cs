/*
 * Stores and queries end-of-day site closeout records in the central database, with detail rows
 * linking each record to the shipments it covers. Insert opens a closeout with IsClosing set, and
 * EndEODSiteClose clears that flag. IsAnotherCloseoutRunning reads the flag to report whether the
 * site already has a closeout in progress. Every method opens its own short-lived context on the
 * central connection string, so returned entities are no longer tracked. Search projects records
 * into view models, applies the log viewer filters in the query, and then fills display strings in
 * memory.
 */
using EvlaVia.Common.Models.EOD;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.SLC.Library.Repository.Internal
{
    internal class SLCSiteCloseRepository
    {
        public EODSiteClose GetByPK(long Id)
        {
            using (var _context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return _context.EODSiteCloses.FirstOrDefault(p => p.Id == Id);
            }
        }

        public List<EODSiteClose> GetAll()
        {
            using (var _context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return _context.EODSiteCloses.ToList();
            }
        }

        public bool IsAnotherCloseoutRunning()
        {
            // A closeout still flagged as running after 30 minutes is treated as no longer
            // running, so it does not block a new one.
            var runningThreshold = 30; //minutes 

            // Only the first licensed customer site is considered.
            var siteId = Config.License.CustomerSites.FirstOrDefault().Id;
            using (var _context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // Only the newest running closeout of this site is checked, with the site id
                // compared as text.
                var closeout = _context.EODSiteCloses.OrderByDescending(p => p.InitiatedAt).FirstOrDefault(p => p.SiteId == siteId.ToString() && p.IsClosing == true);

                if (closeout == null)
                    return false;

                // Example: a closeout initiated at 10:00 and checked at 10:31 gives 31 minutes,
                // which is above 30, so the method returns false. At 10:20 it gives 20 minutes and
                // returns true.
                var spandate = DateTime.Now.Subtract(closeout.InitiatedAt);

                if (spandate.TotalMinutes > runningThreshold)
                {
                    return false;
                }

                return true;
            }
        }
        public void EndEODSiteClose(long eodSiteCloseId)
        {
            using (var _context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // An unknown id changes nothing and raises no error.
                var siteClose = _context.EODSiteCloses.FirstOrDefault(p => p.Id == eodSiteCloseId);
                if (siteClose != null)
                {
                    siteClose.IsClosing = false;
                    _context.SaveChanges();
                }
            }
        }
        public long Insert(bool isFormula, string eodFormulaName, List<SLCShipmentInformation> lstEODShipmentInformation)
        {
            using (var _context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // The new closeout starts flagged as running and is stamped with the first
                // licensed site, this PC's name and the current local time.
                var siteClose = new EODSiteClose();
                siteClose.IsClosing = true;
                siteClose.SiteId = Config.License.CustomerSites.FirstOrDefault().Id.ToString();
                siteClose.StationId = Config.License.CustomerPC.PCName;
                siteClose.InitiatedAt = DateTime.Now;
                siteClose.IsFormula = isFormula;
                siteClose.FormulaName = eodFormulaName;
                _context.EODSiteCloses.Add(siteClose);
                // Saving the header on its own first makes the database assign siteClose.Id, which
                // the detail rows below reference.
                _context.SaveChanges();

                foreach (var item in lstEODShipmentInformation)
                {
                    var eodSiteCloseDetail = new EODSiteCloseDetail();
                    eodSiteCloseDetail.EODShipmentInformation_Id = item.Id;
                    eodSiteCloseDetail.EODSiteClose_Id = siteClose.Id;
                    _context.EODSiteCloseDetails.Add(eodSiteCloseDetail);
                }
                // Details are saved in a second call. A failure here leaves the header saved with
                // IsClosing true until EndEODSiteClose runs or the 30-minute threshold passes.
                _context.SaveChanges();
                return siteClose.Id;
            }
        }

        public List<EODSiteCloseModel> Search(LogViewerFilter filters)
        {
            using (var _context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // NumberOfShipments is a correlated count of detail rows, evaluated in the
                // database as part of this query.
                var q = _context.EODSiteCloses
                .Select(eodSiteClose => new EODSiteCloseModel
                {
                    Id = eodSiteClose.Id,
                    SiteId = eodSiteClose.SiteId.ToString(),
                    IsClosing = eodSiteClose.IsClosing,
                    StationId = eodSiteClose.StationId,
                    InitiatedAt = eodSiteClose.InitiatedAt,
                    IsFormula = eodSiteClose.IsFormula,
                    FormulaName = eodSiteClose.FormulaName,
                    NumberOfShipments = _context.EODSiteCloseDetails.Count(p => p.EODSiteClose_Id == eodSiteClose.Id)
                });
                // Filter "Date" keeps non-formula closeouts and "Formula" keeps formula ones.
                // "All" or any other value applies no filter.
                if (filters.Filter != "All") {
                    if (filters.Filter == "Date") {
                        q = q.Where(p => p.IsFormula == false);
                    } else if (filters.Filter == "Formula") {
                        q = q.Where(p => p.IsFormula == true);
                    }
                }
                // ShowOnlyCompletedShipment takes precedence over Status. Otherwise Status
                // "Completed" or "Running" filters on IsClosing, and any other value is ignored.
                if (filters.ShowOnlyCompletedShipment) {
                    q = q.Where(p => p.IsClosing == false);
                }
                else if (!string.IsNullOrEmpty(filters.Status)) {
                    if (filters.Status == "Completed") {
                        q = q.Where(p => p.IsClosing == false);
                    }
                    else if (filters.Status == "Running") {
                        q = q.Where(p => p.IsClosing == true);
                    }
                }

                // SiteName is compared against the stored site id.
                if (!string.IsNullOrEmpty(filters.SiteName))
                    q = q.Where(p => p.SiteId == filters.SiteName);

                if (!string.IsNullOrEmpty(filters.Stations))
                    q = q.Where(p => p.StationId == filters.Stations);

                // A date that fails to parse skips its filter instead of failing the search.
                if (!string.IsNullOrEmpty(filters.FromDate))
                {
                    var fromDate = new DateTime();
                    if (DateTime.TryParse(filters.FromDate + " 00:00", out fromDate))
                        q = q.Where(p => p.InitiatedAt >= fromDate);
                }
                if (!string.IsNullOrEmpty(filters.ToDate))
                {
                    var toDate = new DateTime();
                    if (DateTime.TryParse(filters.ToDate + " 00:00", out toDate))
                    {
                        // The upper bound is an exclusive midnight of the following day, so a
                        // ToDate of day D matches everything before D+1 00:00, including all of
                        // day D.
                        var endDate = toDate.AddDays(1);
                        q = q.Where(p => p.InitiatedAt < endDate);
                    }
                }

                var result = q.ToList();
                foreach (EODSiteCloseModel eodSiteClose in result) {
                    // Display strings are set after ToList because String.Format cannot be
                    // translated into the SQL query.
                    eodSiteClose.InitiatedAtStr = String.Format("{0:MM/dd/yyyy HH:mm}", eodSiteClose.InitiatedAt);
                    if (eodSiteClose.IsFormula)
                        eodSiteClose.IsFormulaStr = "By Formula";
                    else
                        eodSiteClose.IsFormulaStr = "By Date";
                    if (eodSiteClose.IsClosing)
                        eodSiteClose.Status = "Running";
                    else
                        eodSiteClose.Status = "Completed";
                }
                // The final order is newest first by Id, applied in memory after the display
                // fields are filled.
                return result.OrderByDescending(p => p.Id).ToList();
            }
        }
    }
}
