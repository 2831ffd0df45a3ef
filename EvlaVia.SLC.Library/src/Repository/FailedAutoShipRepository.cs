/*
 * Stores and queries FailedAutoShip records in the central database. Each method opens its own
 * EvlaViaDBContext and disposes it before returning, and the class holds no state between calls.
 * Lookups filter by primary key, order number, status or creation day, and they return entities or
 * counts. Search builds a FailedAutoShipModel projection and narrows it only by the filters the
 * caller sets. Insert adds a record and returns its key, and Update copies selected fields onto
 * the row already stored.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace EvlaVia.SLC.Library.Repository
{
    public class FailedAutoShipRepository
    {
        /// <summary>
        /// Get Details By Id.
        /// </summary>
        public FailedAutoShip GetByPK(long Id)
        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // Returns null when no row has this Id.
                return context.FailedAutoShips.FirstOrDefault(p => p.Id == Id);
            }
        }

        /// <summary>
        /// Get FailedAutoShip By Order Number and optional Ship Date
        /// </summary>
        public FailedAutoShip GetByOrderNumber(string orderNumber, string shipDate)
        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // The query is deferred, so the optional date filter below becomes part of the
                // same SQL that FirstOrDefault runs.
                var incorrectstatusevents = context.FailedAutoShips.Where(failedAutoShip => failedAutoShip.OrderId == orderNumber);
                if (!string.IsNullOrEmpty(shipDate))
                {
                    // DateTime.Parse uses the current culture and throws FormatException on text
                    // it cannot read. Date drops the time, so input parsed as 15:30 on some day
                    // gives a range from that midnight up to, but not including, the next
                    // midnight.
                    var fromDate = DateTime.Parse(shipDate).Date;
                    var toDate = fromDate.AddDays(1);
                    // The range is applied to CreatedDate; the lower bound is inclusive and the
                    // upper bound is exclusive.
                    incorrectstatusevents = incorrectstatusevents.Where(p => p.CreatedDate >= fromDate && p.CreatedDate < toDate);
                }

                return incorrectstatusevents.FirstOrDefault();
            }
        }

        /// <summary>
        /// Get FailedAutoShip
        /// </summary>
        public List<FailedAutoShip> GetAll()
        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return context.FailedAutoShips.ToList();
            }
        }

        /// <summary>
        /// Get FailedAutoShip By Order Number and Status
        /// </summary>
        public List<FailedAutoShip> GetShipmentsByOrderNumber(string orderNumber, string status)
        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // Both values must match exactly. When nothing matches, the result is an empty
                // list, not null.
                return context.FailedAutoShips.Where(p => p.OrderId == orderNumber && p.Status == status).ToList();
            }
        }

        /// <summary>
        /// Get Count Of Failed AutoShips By Status
        /// </summary>
        public int GetByStatus(string status)
        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // Returns a count of matching rows, not records; the result is 0 when nothing
                // matches.
                return context.FailedAutoShips.Count(p => p.Status == status);
            }
        }

        /// <summary>
        /// Search
        /// </summary>
        public List<FailedAutoShipModel> Search(FailedAutoShipmentFilter filter)
        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // The projection stays a query, so each Where added below is translated into the
                // same SQL statement.
                var _logQuery = from failedAutoShip in context.FailedAutoShips
                                select new FailedAutoShipModel()
                                {
                                    Id = failedAutoShip.Id,
                                    Status = failedAutoShip.Status,
                                    Attempts = failedAutoShip.Attempts,
                                    CreatedDate = failedAutoShip.CreatedDate,
                                    ErrorMessage = failedAutoShip.ErrorMessage,
                                    ErrorType = failedAutoShip.ErrorType,
                                    OrderId = failedAutoShip.OrderId,
                                    OrdersJson = failedAutoShip.OrdersJson,
                                    PCName = failedAutoShip.PCName,
                                    ProcessingByPCName = failedAutoShip.ProcessingByPCName,
                                    ShipRequestJson = failedAutoShip.ShipRequestJson,
                                    UpdatedDate = failedAutoShip.UpdatedDate ?? failedAutoShip.CreatedDate
                                };

                // The value "All" works as a sentinel that turns the filter off. This comparison
                // runs in C#, so it is case-sensitive.
                if (filter.Status != "All")
                {
                    _logQuery = _logQuery.Where(p => p.Status == filter.Status);
                }

                if (filter.Source != "All")
                {
                    // Source is matched against ErrorType.
                    _logQuery = _logQuery.Where(p => p.ErrorType == filter.Source);
                }

                // Empty or whitespace-only ShipFrom skips the filter. Otherwise Contains becomes a
                // SQL LIKE substring match on ProcessingByPCName.
                if (!string.IsNullOrWhiteSpace(filter.ShipFrom))
                {
                    _logQuery = _logQuery.Where(p => p.ProcessingByPCName.Contains(filter.ShipFrom));
                }

                // Highest Id comes first, so the newest records appear at the top.
                return _logQuery.OrderByDescending(p => p.Id).ToList();
            }
        }

        /// <summary>
        /// Inserts one failed auto ship record.
        /// </summary>
        public long Insert(FailedAutoShip failedAutoShip)
        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                context.FailedAutoShips.Add(failedAutoShip);
                context.SaveChanges();

                // Id is read after SaveChanges, so it holds any key the database generated for the
                // new row.
                return failedAutoShip.Id;
            }
        }

        /// <summary>
        /// Update FailedAutoShip
        /// </summary>
        public void Update(FailedAutoShip failedAutoShip)
        {
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // The stored row is loaded and tracked, so only the fields copied below change. Id
                // and CreatedDate keep their stored values.
                var failedAutoShipInfo = context.FailedAutoShips.FirstOrDefault(p => p.Id == failedAutoShip.Id);

                if (failedAutoShipInfo == null)
                {
                    // If no row has this Id, the method returns without saving anything and
                    // without inserting.
                    return;
                }

                failedAutoShipInfo.ProcessingByPCName = failedAutoShip.ProcessingByPCName;
                failedAutoShipInfo.ShipRequestJson = failedAutoShip.ShipRequestJson;
                failedAutoShipInfo.OrdersJson = failedAutoShip.OrdersJson;
                failedAutoShipInfo.OrderId = failedAutoShip.OrderId;
                failedAutoShipInfo.ErrorType = failedAutoShip.ErrorType;
                failedAutoShipInfo.ErrorMessage = failedAutoShip.ErrorMessage;
                failedAutoShipInfo.Status = failedAutoShip.Status;
                failedAutoShipInfo.Attempts = failedAutoShip.Attempts;
                failedAutoShipInfo.PCName = failedAutoShip.PCName;
                // UpdatedDate is taken as given; this method does not set it to the current time.
                failedAutoShipInfo.UpdatedDate = failedAutoShip.UpdatedDate;

                // Change tracking sends only the columns whose values actually changed.
                context.SaveChanges();
            }
        }
    }
}
