/*
 * Moves shipment requests between the main database, reached through EvlaViaDBContext, and two
 * SQLite stores named by ConnectionString.EvlaViaIn and EvlaViaOut. Insert writes the request row
 * first and stamps its creation time. Update then links every child row to the request's Id and
 * adds those rows to the main database. Unless the request is automated, Update also clears both
 * SQLite stores and refills the In store with AutoMapper copies. The public
 * InsertIntoConfigurationDB overload later saves a carrier's result beside those rows, and
 * GetShipResultByPK reads it back by taking the highest-Id rows. Each method opens and disposes
 * its own context, so entities returned by the readers are detached from any tracking.
 */
using AutoMapper;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.EvlaViaDB;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    /// <summary>
    /// Holds no state of its own; every member creates its own short-lived context, so no tracked
    /// entities or pending changes carry over from one call to the next.
    /// </summary>
    public class ShipRequestRepository
    {
        /// <summary>
        /// Adds the request row alone; Update links child rows through shipRequest.Id, so it
        /// expects the request to have been saved here first.
        /// </summary>
        public void Insert(Entities.ShipRequest shipRequest)
        {
            try
            {
                using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    // Add marks the entity explicitly, so automatic change detection is not needed
                    // for this single insert.
                    context.Configuration.AutoDetectChangesEnabled = false;

                    // CreatedDate is local time; Search's date filters and
                    // GetOrdersByCarrierAndDate compare against this value.
                    shipRequest.CreatedDate = DateTime.Now;

                    // Add also brings along any child entities reachable from the request, so a
                    // request with parts already set inserts them in the same save.
                    context.ShipRequests.Add(shipRequest);
                    context.SaveChanges();
                }
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes a filled request's child rows to the main database and, for manual shipping,
        /// stages a copy in the SQLite In store. The request must already have an Id and non-null
        /// ShipmentInformation, ASN, InternationalDocumentation, InternationalCompliance, ShipTo,
        /// ShipFrom, Parcels and InternationalGoods, since AttachShipRequestId dereferences each of
        /// them.
        /// </summary>
        public void Update(Entities.ShipRequest shipRequest)
        {
            try
            {
                // For any carrier other than EVLAVIA the chosen carrier is copied onto the
                // shipment information before it is saved; for EVLAVIA the carrier is written
                // afterwards by the two-argument InsertIntoConfigurationDB.
                if (shipRequest.Carrier != Carriers.EVLAVIA.ToString())
                {
                    shipRequest.ShipmentInformation.Carrier = shipRequest.Carrier;
                }

                // Foreign keys must be set before the insert, otherwise the child rows would be
                // saved without a link to the request.
                this.AttachShipRequestId(shipRequest);
                this.InsertIntoConfigurationDB(shipRequest);
                // Requests flagged as automated shipping stop after the main database write; only
                // the others are staged in the SQLite In store.
                if (!shipRequest.IsAutomatedShipping && !shipRequest.IsAutomatedShipping)
                {
                    this.InsertIntoEvlaViaInDB(shipRequest);
                }
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Restages an existing request in the SQLite In store without adding any rows to the main
        /// database; the foreign keys are still set on the entities before they are mapped into
        /// SQLite rows.
        /// </summary>
        public void LogViewerUpdate(Entities.ShipRequest shipRequest)
        {
            try
            {
                this.AttachShipRequestId(shipRequest);
                this.InsertIntoEvlaViaInDB(shipRequest);
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Adds every child part as a new row in one SaveChanges, so each call inserts a fresh set
        /// even when rows for this request already exist. Add and AddRange reject null arguments,
        /// so empty collections rather than null must be passed.
        /// </summary>
        private void InsertIntoConfigurationDB(Entities.ShipRequest shipRequest)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                // Every part goes through an explicit Add, which is why change detection can stay
                // off here.
                context.Parcels.AddRange(shipRequest.Parcels);
                context.ShipmentInformations.Add(shipRequest.ShipmentInformation);
                context.SLASNs.Add(shipRequest.ASN);
                context.SLInternationalDocumentations.Add(shipRequest.InternationalDocumentation);
                context.InternationalCompliances.Add(shipRequest.InternationalCompliance);
                context.SLInternationalGoods.AddRange(shipRequest.InternationalGoods);
                context.SLShipFroms.Add(shipRequest.ShipFrom);
                context.ShipToes.Add(shipRequest.ShipTo);

                context.SaveChanges();
            }
        }
        /// <summary>
        /// Saves a carrier's result for a request that Update has already written. Every result
        /// parcel, the result shipment information and the result ShipTo get the request's Id, and
        /// a blank result carrier falls back to the request's: a result with carrier " " for a
        /// request on SAIA is saved as SAIA.
        /// </summary>
        public void InsertIntoConfigurationDB(Entities.ShipRequest shipRequest, Entities.ShipResult shipResult)
        {
            foreach (var parcel in shipResult.Parcels)
            {
                parcel.ShipRequest_Id = shipRequest.Id;
            }

            shipResult.ShipmentInformation.ShipRequest_Id = shipRequest.Id;
            shipResult.ShipmentInformation.Carrier = string.IsNullOrWhiteSpace(shipResult.ShipmentInformation.Carrier) ? shipRequest.Carrier : shipResult.ShipmentInformation.Carrier;

            // For EVLAVIA the request's own ShipTo replaces the result's, so the StateOf check
            // below recognises it as the request's row and, with a non-zero Id, updates it instead
            // of inserting a copy.
            if (shipRequest.Carrier == Carriers.EVLAVIA.ToString())
            {
                shipResult.ShipTo = shipRequest.ShipTo;
            }
            shipResult.ShipTo.ShipRequest_Id = shipRequest.Id;

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                // A result that hands back the request's own rows (written by Update before the carrier call) saves the
                // carrier's values onto them; rows of the result's own (a carrier program's rows keep that program's Ids) are added.
                EntityState StateOf(bool isRequestRow, long id) => isRequestRow && id != 0 ? EntityState.Modified : EntityState.Added;
                foreach (var parcel in shipResult.Parcels)
                {
                    context.Entry(parcel).State = StateOf(shipRequest.Parcels.Contains(parcel), parcel.Id);
                }
                context.Entry(shipResult.ShipmentInformation).State = StateOf(shipResult.ShipmentInformation == shipRequest.ShipmentInformation, shipResult.ShipmentInformation.Id);
                context.Entry(shipResult.ShipTo).State = StateOf(shipResult.ShipTo == shipRequest.ShipTo, shipResult.ShipTo.Id);

                context.SaveChanges();
            }

            // For EVLAVIA a second context reads the first stored shipment information for the
            // request and writes the request's carrier onto it, since Update does not copy the
            // carrier for EVLAVIA; change tracking is on by default in this new context, so the
            // edit is saved.
            if (shipRequest.Carrier == Carriers.EVLAVIA.ToString())
            {
                using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    ShipmentInformation shipInfo = context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequest.Id);
                    if (shipInfo != null)
                    {
                        shipInfo.Carrier = shipRequest.Carrier;
                        context.SaveChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a ShipResult from stored rows and returns null when no request has this Id.
        /// Missing rows leave the matching properties null and the lists empty.
        /// </summary>
        public ShipResult GetShipResultByPK(long shipRequestId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var shipRequest = context.ShipRequests.FirstOrDefault(p => p.Id == shipRequestId);
                if (shipRequest == null)
                {
                    return null;
                }
                ShipResult shipResult = new ShipResult();
                // The carrier's result is saved after the request's own rows (InsertIntoConfigurationDB): the latest ones are the result.
                shipResult.ShipmentInformation = context.ShipmentInformations.Where(p => p.ShipRequest_Id == shipRequestId).OrderByDescending(p => p.Id).FirstOrDefault();
                shipResult.ShipTo = context.ShipToes.Where(p => p.ShipRequest_Id == shipRequestId).OrderByDescending(p => p.Id).FirstOrDefault();
                // Parcels are not narrowed to the result: request parcels and result parcels share
                // ShipRequest_Id, so all of them come back.
                shipResult.Parcels = context.Parcels.Where(parcel => parcel.ShipRequest_Id == shipRequestId).ToList();

                // The SL-prefixed rows are read as stored, taking the first match for the single
                // rows.
                shipResult.slcShipmentInformation = context.SLCShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
                shipResult.slShipTo = context.SLShipToes.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
                shipResult.slParcels = context.SLParcels.Where(parcel => parcel.ShipRequest_Id == shipRequestId).ToList();

                return shipResult;
            }
        }
        /// <summary>
        /// Loads a request with its orders and their order details eagerly, then fills the
        /// remaining parts through LoadShipRequestObjects, where isReShip also brings back the ASN.
        /// Returns null for an unknown Id.
        /// </summary>
        public ShipRequest GetShipRequestByPK(long shipRequestId, bool isReShip = false)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var shipRequestDb = context.ShipRequests.Include(sr => sr.Orders)
                    .Include(sr => sr.Orders.Select(p => p.OrderDetails))
                    .FirstOrDefault(p => p.Id == shipRequestId);
                if (shipRequestDb == null)
                {
                    return null;
                }

                this.LoadShipRequestObjects(context, shipRequestDb, isReShip);

                return shipRequestDb;
            }
        }
        /// <summary>
        /// Sets ShipRequest_Id on every child part so the rows inserted afterwards point at the
        /// request. A request with Id 42 leaves every parcel, every good and each single part with
        /// ShipRequest_Id 42; any null part throws NullReferenceException.
        /// </summary>
        private void AttachShipRequestId(Entities.ShipRequest shipRequest)
        {
            foreach (var parcel in shipRequest.Parcels)
            {
                parcel.ShipRequest_Id = shipRequest.Id;
            }

            shipRequest.ShipmentInformation.ShipRequest_Id = shipRequest.Id;
            shipRequest.ASN.ShipRequest_Id = shipRequest.Id;
            shipRequest.InternationalDocumentation.ShipRequest_Id = shipRequest.Id;
            shipRequest.InternationalCompliance.ShipRequest_Id = shipRequest.Id;

            foreach (var internationalGood in shipRequest.InternationalGoods)
            {
                internationalGood.ShipRequest_Id = shipRequest.Id;
            }

            shipRequest.ShipTo.ShipRequest_Id = shipRequest.Id;
            shipRequest.ShipFrom.ShipRequest_Id = shipRequest.Id;
        }
        /// <summary>
        /// Replaces whatever the SQLite stores hold with this request. Both In and Out are cleared
        /// first, so after this call the In store holds only this request's parts, written as
        /// mapped copies in one SaveChanges.
        /// </summary>
        private void InsertIntoEvlaViaInDB(Entities.ShipRequest shipRequest)
        {
            //clear out the records from the last shipment
            this.ClearSQLiteDB(ConnectionString.EvlaViaIn);
            this.ClearSQLiteDB(ConnectionString.EvlaViaOut);

            // Nothing here is edited after being added, so change detection can stay off for the
            // whole insert.
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaIn))
            {
                context.Configuration.AutoDetectChangesEnabled = false;

                // A mapper is created from the shared AutoMapper configuration; its type maps
                // decide which fields reach the SQLite rows.
                IMapper mapper = EvlaViaAutoMapper.Configuration.CreateMapper();

                var shipDBParcels = mapper.Map<List<Parcel_SQLite>>(shipRequest.Parcels);
                context.Parcels.AddRange(shipDBParcels);

                var shipDBshipInformation = mapper.Map<ShipmentInformation_SQLite>(shipRequest.ShipmentInformation);
                context.ShipmentInformations.Add(shipDBshipInformation);

                var shipDBASN = mapper.Map<ASN_SQLite>(shipRequest.ASN);
                context.ASNs.Add(shipDBASN);

                var shipDBInternationaldoc = mapper.Map<InternationalDocumentation_SQLite>(shipRequest.InternationalDocumentation);
                context.InternationalDocumentations.Add(shipDBInternationaldoc);

                var shipDBInternationalCompliance = mapper.Map<InternationalCompliance_SQLite>(shipRequest.InternationalCompliance);
                context.InternationalCompliances.Add(shipDBInternationalCompliance);

                // Goods lines are copied only for international requests that create an invoice;
                // domestic or invoice-less requests leave the goods table empty.
                if (shipRequest.IsInternational && shipRequest.InternationalDocumentation.IsCreateAnInvoice)
                {
                    var shipDBInternationalGoods = mapper.Map<List<InternationalGood_SQLite>>(shipRequest.InternationalGoods);
                    context.InternationalGoods.AddRange(shipDBInternationalGoods);
                }

                var shipDBshipFrom = mapper.Map<ShipFrom_SQLite>(shipRequest.ShipFrom);
                context.ShipFroms.Add(shipDBshipFrom);

                var shipDBShipTo = mapper.Map<ShipTo_SQLite>(shipRequest.ShipTo);
                context.ShipToes.Add(shipDBShipTo);

                // Importer is optional: a null importer adds no row.
                if (shipRequest.Importer != null)
                {
                    var shipDBImporter = mapper.Map<Importer_SQLite>(shipRequest.Importer);
                    context.Importers.Add(shipDBImporter);
                }

                context.SaveChanges();
            }
        }
        /// <summary>
        /// Empties every staging table of the given SQLite store. Rows loaded through the context
        /// are removed together by the final SaveChanges, while each raw delete command runs as
        /// soon as it is called, before that save.
        /// </summary>
        private void ClearSQLiteDB(string connectionString)
        {
            using (var context = new ConfigContext_SQLite(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;

                // ToList loads each table into memory so RemoveRange can mark every row as
                // deleted.
                context.ShipRequests.RemoveRange(context.ShipRequests.ToList());

                context.Database.ExecuteSqlCommand("delete from Parcel");
                context.Parcels.RemoveRange(context.Parcels.ToList());

                context.ShipmentInformations.RemoveRange(context.ShipmentInformations.ToList());

                context.Orders.RemoveRange(context.Orders.ToList());

                context.OrderDetails.RemoveRange(context.OrderDetails.ToList());

                context.ASNs.RemoveRange(context.ASNs.ToList());

                context.Database.ExecuteSqlCommand("delete from InternationalDocumentation");
                var internationalDocs = context.InternationalDocumentations.ToList();
                context.InternationalDocumentations.RemoveRange(internationalDocs);

                context.InternationalCompliances.RemoveRange(context.InternationalCompliances.ToList());

                context.InternationalGoods.RemoveRange(context.InternationalGoods.ToList());

                context.ShipFroms.RemoveRange(context.ShipFroms.ToList());

                context.ShipToes.RemoveRange(context.ShipToes.ToList());

                context.Customers.RemoveRange(context.Customers.ToList());

                context.Importers.RemoveRange(context.Importers.ToList());

                context.SaveChanges();
            }
        }
        /// <summary>
        /// Returns requests whose status is Failed and that have at least one shipment information
        /// row. The inner join yields one row per shipment information, so a request with two such
        /// rows appears twice.
        /// </summary>
        public List<ShipRequest> GetFailedTransactionByERPResultReporter()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                try
                {
                    string failedStatus = ShipmentStatus.Failed.ToString();
                    // The Id is cast to long? so the join key matches the nullable ShipRequest_Id
                    // foreign key.
                    var shipRequests = context.ShipRequests.Join(
                        context.ShipmentInformations,
                        shipRequest => (long?)shipRequest.Id,
                        shipmentInformation => shipmentInformation.ShipRequest_Id,
                        (shipRequest, shipmentInformation) => new { shipRequest, shipmentInformation })
                        .Where(n => n.shipmentInformation != null && n.shipRequest.Status == failedStatus)
                        .Select(p => p.shipRequest);
                    return shipRequests.ToList();
                }
                finally
                {
                    if (context != null)
                        context.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds one query for the log viewer, narrows it by each filter that is set and runs it
        /// once against the database; the rest shapes the results for display. An empty or All
        /// filter value adds no condition.
        /// </summary>
        public List<ShipRequestModel> Search(LogViewerFilter filters)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Configuration.LazyLoadingEnabled = false;

                // The DefaultIfEmpty clauses make these left joins, so requests without shipment
                // information or a parent order still appear with null fields; each pairing of a
                // shipment information row with a parent order gives its own row.
                var requests = (from shipRequest in context.ShipRequests
                                from shipmentInformation in context.ShipmentInformations.Where(p => p.ShipRequest_Id == shipRequest.Id).DefaultIfEmpty()
                                from orders in context.Orders.Where(p => p.ShipRequest_Id == shipRequest.Id && p.IsParent == true).DefaultIfEmpty()
                                select new ShipRequestModel()
                                {
                                    ParentOrderId = orders.OrderId,
                                    CustomerNumber = orders.CustomerNumber,
                                    Id = shipRequest.Id,
                                    Status = shipRequest.Status,
                                    Carrier = shipmentInformation.Carrier,
                                    CreatedDate = shipRequest.CreatedDate,
                                    CreatedDateStr = shipmentInformation.ShipDate,
                                    IsMultiOrder = shipRequest.IsMultiOrder,
                                    IsInternational = shipRequest.IsInternational,
                                    ServiceName = shipmentInformation.ServiceName,
                                    NumberOfParcels = shipmentInformation.NumberOfParcels,
                                    IsAutomatedShipping = shipRequest.IsAutomatedShipping
                                });

                //filter by order number
                if (!string.IsNullOrEmpty(filters.OrderNo))
                {
                    // Contains becomes a substring match in SQL, so order number filter 12 matches
                    // 112 and 1200.
                    requests = requests.Where(p => p.ParentOrderId.Contains(filters.OrderNo));
                }

                //filter by customer number
                if (!string.IsNullOrEmpty(filters.CustomerNo))
                {
                    requests = requests.Where(p => p.CustomerNumber.Contains(filters.CustomerNo));
                }

                //filter by destination type
                if (filters.Destination != DestinationType.All)
                {
                    // Destination and order type each reduce to a boolean compared against the
                    // request's flag; All skips the comparison.
                    bool isInternational = filters.Destination == DestinationType.International;
                    requests = requests.Where(p => p.IsInternational == isInternational);
                }

                //filter by type of order
                if (filters.OrderType != OrderType.All)
                {
                    bool isMultiOrder = filters.OrderType == OrderType.Multiple;
                    requests = requests.Where(p => p.IsMultiOrder == isMultiOrder);
                }

                // filter by shipment type
                if (filters.Shipment != ShipmentType.All)
                {
                    // Freight carriers
                    List<string> lstFreightCarriers = new List<string>();
                    // The list starts with the three freight carriers; the Parcel branch adds
                    // EVLAVIA, FedEx and an empty name, turning it into an exclusion list.
                    lstFreightCarriers.Add(Carriers.SAIA.ToString());
                    lstFreightCarriers.Add(Carriers.WESTERN.ToString());
                    lstFreightCarriers.Add(Carriers.ODFL.ToString());

                    // Parcel keeps only a non-empty carrier outside that list, so SAIA, EVLAVIA
                    // and FedEx are dropped while any other named carrier stays. Freight keeps
                    // only the three freight carriers, since the extra names are added only in the
                    // Parcel branch.
                    if (filters.Shipment == ShipmentType.Parcel)
                    {
                        lstFreightCarriers.Add(Carriers.EVLAVIA.ToString());
                        lstFreightCarriers.Add(Carriers.FedEx.ToString());
                        lstFreightCarriers.Add(string.Empty);
                        requests = requests.Where(p => (string.IsNullOrEmpty(p.Carrier) == false && lstFreightCarriers.Contains(p.Carrier) == false));
                    }
                    else if (filters.Shipment == ShipmentType.Freight)
                    {
                        requests = requests.Where(p => lstFreightCarriers.Contains(p.Carrier) == true);
                    }
                }

                //filter by status
                if (filters.ShowOnlyCompletedShipment)
                {
                    // ShowOnlyCompletedShipment takes precedence: when it is set, the Status
                    // filter is ignored.
                    requests = requests.Where(p => p.Status == ShipmentStatus.Completed.ToString());
                }
                else if (!string.IsNullOrEmpty(filters.Status))
                {
                    requests = requests.Where(p => p.Status == filters.Status);
                }

                //filter by Carrier
                if (!string.IsNullOrEmpty(filters.Carrier))
                {
                    requests = requests.Where(p => p.Carrier == filters.Carrier);
                }

                //filter by date from
                if (!string.IsNullOrEmpty(filters.FromDate))
                {
                    DateTime fromDate;
                    // Appending 00:00 here and 23:59 below widens the dates to whole days: a From
                    // and To on the same day keep requests created from midnight through 23:59 of
                    // that day. A date that does not parse leaves that bound unset.
                    if (DateTime.TryParse(filters.FromDate + " 00:00", out fromDate))
                    {
                        requests = requests.Where(p => p.CreatedDate >= fromDate);
                    }
                }

                //filter by date to
                if (!string.IsNullOrEmpty(filters.ToDate))
                {
                    DateTime toDate;
                    if (DateTime.TryParse(filters.ToDate + " 23:59", out toDate))
                    {
                        requests = requests.Where(p => p.CreatedDate <= toDate);
                    }
                }

                // All filters run in SQL; the query executes here and everything below works on
                // the loaded list.
                var result = requests.ToList();

                foreach (var res in result)
                {
                    // CreatedDateStr arrives holding the shipment's ShipDate text; when that
                    // parses, it replaces CreatedDate for display, after the date filters have
                    // already matched on the stored CreatedDate. Rows without a parsable ship date
                    // keep the request's creation date.
                    if (!string.IsNullOrWhiteSpace(res.CreatedDateStr))
                    {
                        DateTime parsedDate = default(DateTime);
                        if (DateTime.TryParse(res.CreatedDateStr, out parsedDate))
                        {
                            res.CreatedDate = parsedDate;
                        }
                    }
                    // The shown date is reduced to MM/dd/yyyy, dropping the time of day.
                    res.CreatedDateStr = string.Format("{0:MM/dd/yyyy}", res.CreatedDate);

                    res.IsInternationalStr = res.IsInternational ? "Yes" : "No";
                    res.IsMultiOrderStr = res.IsMultiOrder ? "Yes" : "No";
                }
                // Sorted by request Id, highest first, in memory.
                return result.OrderByDescending(p => p.Id).ToList();
            }
        }
        /// <summary>
        /// Removes the request row itself and returns false when no request has this Id.
        /// </summary>
        public bool Delete(long Id)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var shipRequest = context.ShipRequests.FirstOrDefault(p => p.Id == Id);
                if (shipRequest == null)
                {
                    return false;
                }
                context.ShipRequests.Remove(shipRequest);
                context.SaveChanges();
            }
            return true;
        }

        /// <summary>
        /// Overwrites a stored request and its orders with the passed values and makes sure a
        /// shipment information row exists. Ids below 1 are ignored.
        /// </summary>
        public void UpdateShipRequest(Entities.ShipRequest shipRequest)
        {
            if (shipRequest.Id < 1)
            {
                return;
            }
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var existingShipRequest = context.ShipRequests.Attach(shipRequest);
                if (existingShipRequest == null)
                {
                    return;
                }

                // Attach starts the graph as Unchanged; marking the request and each order
                // Modified makes SaveChanges write all their columns, not only changed ones.
                // Orders must not be null for the loop.
                context.Entry(existingShipRequest).State = System.Data.Entity.EntityState.Modified;
                foreach (var order in existingShipRequest.Orders)
                {
                    context.Entry(order).State = EntityState.Modified;
                }

                // A shipment information row is added only when the database has none for the
                // request, built from the passed one or a new one, with the current time and, when
                // a carrier service is set, its service name.
                if (context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequest.Id) == null)
                {
                    shipRequest.ShipmentInformation = shipRequest.ShipmentInformation == null ? new ShipmentInformation() : shipRequest.ShipmentInformation;
                    shipRequest.ShipmentInformation.ShipRequest_Id = shipRequest.Id;
                    // ShipDate is stored as text in the current culture's format; Search parses it
                    // back with DateTime.TryParse.
                    shipRequest.ShipmentInformation.ShipDate = DateTime.Now.ToString();
                    if (shipRequest.CarrierService != null)
                    {
                        shipRequest.ShipmentInformation.ServiceName = shipRequest.CarrierService.ServiceName;
                    }

                    context.ShipmentInformations.Add(shipRequest.ShipmentInformation);
                }

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Restamps the ship date on the request's first shipment information with the current
        /// time; Ids below 1 and requests without such a row are left alone.
        /// </summary>
        public void UpdateShipDateForRelease(Entities.ShipRequest shipRequest)
        {
            if (shipRequest.Id < 1)
            {
                return;
            }

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var existingShipInfo = context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequest.Id);
                if (existingShipInfo == null)
                {
                    return;
                }

                existingShipInfo.ShipDate = DateTime.Now.ToString();
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Copies only IsVoid and Status from the passed request onto the stored row; other fields
        /// of the passed object are ignored. Nothing happens when the Id is not found.
        /// </summary>
        public void UpdateIsVoid(Entities.ShipRequest shipRequest)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var existingShipRequest = context.ShipRequests.FirstOrDefault(p => p.Id == shipRequest.Id);
                if (existingShipRequest == null)
                {
                    return;
                }

                existingShipRequest.IsVoid = shipRequest.IsVoid;
                existingShipRequest.Status = shipRequest.Status;

                context.SaveChanges();
            }
        }
        /// <summary>
        /// Finds a request through the master tracking number on its SLC shipment information,
        /// attaches that row to the request and loads the other parts. Returns null when either
        /// lookup fails; with several matches the first one is used.
        /// </summary>
        public ShipRequest LoadByTrackingNumber(string trackingNumber)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var shipmentInformation = context.SLCShipmentInformations.FirstOrDefault(p => p.MasterTrackingNumber == trackingNumber);
                if (shipmentInformation == null)
                {
                    return null;
                }

                var shipRequest = context.ShipRequests.Include(sr => sr.Orders)
                    .Include(sr => sr.Orders.Select(p => p.OrderDetails))
                    .FirstOrDefault(p => p.Id == shipmentInformation.ShipRequest_Id);

                if (shipRequest == null)
                {
                    return null;
                }
                shipRequest.SLCShipmentInformation = shipmentInformation;

                this.LoadShipRequestObjects(context, shipRequest, false);

                return shipRequest;
            }
        }

        /// <summary>
        /// Looks up a request by the parent order id on its shipment information, taking the row
        /// with the highest Id. That row is assigned before LoadShipRequestObjects, which loads
        /// shipment information only when none is set, so it is kept.
        /// </summary>
        public ShipRequest LoadByParentOrderId(string parentOrderId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var shipmentInformation = context.ShipmentInformations.Where(p => p.ParentOrderId == parentOrderId).OrderByDescending(p => p.Id).FirstOrDefault();
                if (shipmentInformation == null)
                {
                    return null;
                }

                var shipRequest = context.ShipRequests.Include(sr => sr.Orders)
                    .Include(sr => sr.Orders.Select(p => p.OrderDetails))
                    .FirstOrDefault(p => p.Id == shipmentInformation.ShipRequest_Id);

                if (shipRequest == null)
                {
                    return null;
                }
                shipRequest.ShipmentInformation = shipmentInformation;

                this.LoadShipRequestObjects(context, shipRequest, false);

                return shipRequest;
            }
        }

        /// <summary>
        /// Fills the parts that the caller's Include does not load, reading them through the
        /// caller's open context. Single parts take the first match by ShipRequest_Id; Parcels and
        /// InternationalGoods take all matches, and no match gives an empty list.
        /// </summary>
        private void LoadShipRequestObjects(EvlaViaDBContext context, ShipRequest shipRequest, bool isReShip)
        {
            long shipRequestId = shipRequest.Id;

            if (shipRequest.ShipmentInformation == null)
            {
                shipRequest.ShipmentInformation = context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequest.Id);
            }

            shipRequest.ShipTo = context.ShipToes.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);

            shipRequest.ShipFrom = context.SLShipFroms.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);

            shipRequest.Parcels = context.Parcels.Where(parcel => parcel.ShipRequest_Id == shipRequestId).ToList();

            shipRequest.InternationalDocumentation = context.SLInternationalDocumentations.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);

            shipRequest.InternationalGoods = context.SLInternationalGoods.Where(internationalGoods => internationalGoods.ShipRequest_Id == shipRequestId).ToList();

            // The ASN is read only for a reship; otherwise it keeps whatever value it had.
            if (isReShip)
            {
                shipRequest.ASN = context.SLASNs.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
            }
        }

        /// <summary>
        /// Counts rows of the request and order join where the order id matches, so a request
        /// holding two orders with that id is counted twice.
        /// </summary>
        public int GetCarrierShipRequestCount(string parentOrderId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return (from shipRequest in context.ShipRequests
                                    join order in context.Orders on shipRequest.Id equals order.ShipRequest_Id
                                    where order.OrderId == parentOrderId
                                    select shipRequest).Count();
            }
        }
        /// <summary>
        /// Returns the orders of completed requests for the carrier created in the 24 hours
        /// starting at shipmentDate; passing midnight covers that whole calendar day.
        /// </summary>
        public List<Order> GetOrdersByCarrierAndDate(string carrierName, DateTime shipmentDate)
        {
            // The upper bound is exclusive, so a request created exactly at the next midnight
            // belongs to the next day's call.
            DateTime shipmentDatePlusOne = shipmentDate.AddDays(1);
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return (from order in context.Orders
                              join shipRequest in context.ShipRequests on order.ShipRequest_Id equals shipRequest.Id
                              where shipRequest.Carrier == carrierName && shipRequest.CreatedDate >= shipmentDate
                              && shipRequest.CreatedDate < shipmentDatePlusOne && shipRequest.Status == ShipmentStatus.Completed.ToString()
                              select order).ToList();
            }
        }
        /// <summary>
        /// Finds the request with the highest Id that owns any parcel whose ERP package id is in
        /// packIds, and attaches its first shipment information. Returns null when no parcel
        /// matches, including for an empty list.
        /// </summary>
        public ShipRequest GetShipRequest(List<string> packIds)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var shipRequestIds = (from parcel in context.Parcels
                                      join shipRequest in context.ShipRequests on parcel.ShipRequest_Id equals (long?)shipRequest.Id
                                      where packIds.Contains(parcel.ERPPackageId)
                                      select shipRequest);

                // Distinct removes the repeats the join produces when several parcels of one
                // request match.
                var shipRequestNew = shipRequestIds.Distinct()
                    .Include(sr => sr.Orders)
                    .OrderByDescending(p => p.Id).FirstOrDefault();
                if (shipRequestNew != null)
                {
                    shipRequestNew.ShipmentInformation = context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequestNew.Id);
                }

                return shipRequestNew;
            }
        }
        public List<ShipmentInformation> GetShipmentInformationsByShipRequestId(long shipRequestId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.ShipmentInformations.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
            }
        }
        public List<Order> GetOrdersByShipRequestId(long shipRequestId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // With proxy creation off the orders come back as plain objects rather than
                // lazy-loading proxies, so they can be used after the context is disposed.
                context.Configuration.ProxyCreationEnabled = false;
                return context.Orders.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
            }
        }
        public List<Parcel> GetParcelsByShipRequestId(long shipRequestId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.Parcels.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
            }
        }
        public List<ShipTo> GetShipTosByRequestId(long shipRequestId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.ShipToes.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
            }
        }
        /// <summary>
        /// Returns the first shipment information for the request, or null;
        /// GetShipmentInformationsByShipRequestId returns all of them.
        /// </summary>
        public ShipmentInformation GetShipmentInformation(long shipRequestId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
            }
        }

        /// <summary>
        /// Returns the order id unchanged when no request uses it yet, and otherwise appends one
        /// more than the count: an order id already used by two requests gets suffix _3.
        /// </summary>
        public string GetUniqueOrderNumber(string orderId)
        {
            int shipRequestCount = this.GetCarrierShipRequestCount(orderId);
            if (shipRequestCount > 0)
            {
                shipRequestCount = shipRequestCount + 1;
                return orderId + "_" + shipRequestCount.ToString();
            }
            return orderId;
        }

        /// <summary>
        /// Replaces all international goods in the store reached through the EvlaViaIn connection
        /// string with the given list. Two saves are used, so the old rows are already gone if
        /// adding the new ones fails.
        /// </summary>
        public void ClearInternationGoodsAndPopulateCurrentInternationalGood(List<SLInternationalGood> internationalGoods)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaIn))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                // The delete is saved on its own before the new goods are added.
                context.SLInternationalGoods.RemoveRange(context.SLInternationalGoods.ToList());
                context.SaveChanges();

                context.SLInternationalGoods.AddRange(internationalGoods);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Empties the parcel table of the SQLite Out store.
        /// </summary>
        public void ClearParcels()
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Parcels.RemoveRange(context.Parcels.ToList());
                context.SaveChanges();
            }
        }
        /// <summary>
        /// Replaces the goods lines linked to the given id through SLCShipmentInformation_Id, then
        /// links the new lines to that id and adds them. The deletion is saved first, so a failing
        /// insert leaves no lines.
        /// </summary>
        public void UpdateGoodsLines(long shipRequestId, List<SLInternationalGood> internationalGoods)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var existingInternationGoods = context.SLInternationalGoods.Where(p => p.SLCShipmentInformation_Id == shipRequestId).ToList();
                if (existingInternationGoods != null)
                {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    context.SLInternationalGoods.RemoveRange(existingInternationGoods);
                    context.SaveChanges();
                }

                foreach (var internationGood in internationalGoods)
                {
                    internationGood.SLCShipmentInformation_Id = shipRequestId;
                }
                context.SLInternationalGoods.AddRange(internationalGoods);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Replaces a request's parcels with the given list and sets NumberOfParcels on its
        /// shipment information to the new count: three parcels passed give NumberOfParcels 3. The
        /// old parcels are deleted in their own save before the new ones are added.
        /// </summary>
        public void UpdateParcelLines(long shipRequestId, List<Parcel> parcels)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var existingParcels = context.Parcels.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
                if (existingParcels != null)
                {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    context.Parcels.RemoveRange(existingParcels);
                    context.SaveChanges();
                }

                foreach (var parcel in parcels)
                {
                    // Convert.ToInt32 throws OverflowException for an id above Int32.MaxValue, so
                    // this path accepts only ids in int range.
                    parcel.ShipRequest_Id = Convert.ToInt32(shipRequestId);
                }

                var shipInfo = context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
                if (shipInfo != null)
                {
                    // Change detection was turned off for the removal; turning it back on lets
                    // SaveChanges detect the edit to the tracked shipInfo.
                    context.Configuration.AutoDetectChangesEnabled = true;
                    shipInfo.NumberOfParcels = parcels.Count;
                }
                context.Parcels.AddRange(parcels);
                context.SaveChanges();
            }
        }
    }
}
