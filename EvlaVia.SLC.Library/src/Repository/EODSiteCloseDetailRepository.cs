/*
 * Reads and writes EODSiteCloseDetail rows through Entity Framework, creating a new
 * EvlaViaDBContext for each call and disposing it before the method returns. Most methods use the
 * central connection string from Config. One InsertAll overload takes a connection string from the
 * caller, so the same rows can be written to another database. LoadBySiteId joins detail rows to
 * their shipment information and returns flat models with formatted ship dates. The class keeps no
 * state, so its methods can be called in any order.
 */
using EvlaVia.Configuration;
using EvlaVia.Common.Models.EOD;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace EvlaVia.SLC.Library.Repository
{
    public class EODSiteCloseDetailRepository
    {
        /// <summary>
        /// Get All
        /// </summary>
        public List<EODSiteCloseDetail> GetAll()
        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // ToList runs the query while the context is still open; a deferred query would
                // fail once the using block disposes the context.
                return context.EODSiteCloseDetails.ToList();
            }
        }

        /// <summary>
        /// Insert All
        /// </summary>
        public void InsertAll(List<EODSiteCloseDetail> lstEODSiteCloseDetails)
        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // AddRange only marks every row as added; nothing reaches the database until the
                // single SaveChanges call below.
                context.EODSiteCloseDetails.AddRange(lstEODSiteCloseDetails);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Insert All
        /// </summary>
        public void InsertAll(string connectionString, List<EODSiteCloseDetail> lstEODSiteCloseDetails)
        {
            using (var context = new EvlaViaDBContext(connectionString))
            {
                // Same as the overload above, but the context targets the given connection string,
                // not the central one.
                context.EODSiteCloseDetails.AddRange(lstEODSiteCloseDetails);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Load EODSiteCloseDetail By Site Close Id.
        /// </summary>
        public List<EODSiteCloseDetailModel> LoadBySiteId(long eodSiteCloseId)

        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // This is an inner join, so a detail row whose EODShipmentInformation_Id matches
                // no shipment row is left out. The result can therefore hold fewer rows than
                // GetCountByEODSiteId reports for the same id.
                var detailsReport = (from eodSiteCloseDetails in context.EODSiteCloseDetails
                                     join eodShipmentInformation in context.EODShipmentInformations on eodSiteCloseDetails.EODShipmentInformation_Id equals eodShipmentInformation.Id
                                     where eodSiteCloseDetails.EODSiteClose_Id == eodSiteCloseId
                                     select new EODSiteCloseDetailModel
                                     {
                                         EODSiteCloseId = eodSiteCloseDetails.EODSiteClose_Id,
                                         ShipmentInformationId = eodSiteCloseDetails.EODShipmentInformation_Id,
                                         ParentOrderId = eodShipmentInformation.ParentOrderId,
                                         ShipDate = eodShipmentInformation.ShipDate,
                                         TrackingNumber = eodShipmentInformation.TrackingNumber,
                                         ProNumber = eodShipmentInformation.ProNumber,
                                         Weight = eodShipmentInformation.Weight,
                                         CarrierName = eodShipmentInformation.CarrierName,
                                         BolNumber = eodShipmentInformation.BolNumber,
                                         Warehouse = eodShipmentInformation.Warehouse,
                                         LoadId = eodShipmentInformation.LoadId,
                                     }).ToList();

                // The formatting runs in memory after ToList, because LINQ to Entities cannot
                // translate string.Format into SQL.
                foreach (var item in detailsReport)
                {
                    // This gives month/day/year with a 24-hour time. The "/" in the pattern is the
                    // current culture's date separator, so the output can vary by culture.
                    item.ShipDateStr = string.Format("{0:MM/dd/yyyy HH:mm}", item.ShipDate);

                }
                return detailsReport;
            }
        }

        /// <summary>
        /// Get Count.
        /// </summary>
        public int GetCountByEODSiteId(long eodSiteCloseId)

        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // Count is translated into a SQL COUNT over the detail table alone, with no join
                // to shipment rows.
                return context.EODSiteCloseDetails.Count(p => p.EODSiteClose_Id == eodSiteCloseId);
            }
        }
    }
}
