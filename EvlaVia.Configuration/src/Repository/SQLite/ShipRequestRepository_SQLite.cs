/*
 * Persists shipping requests and their child records (parcels, shipment information, ASN,
 * international documents, compliance data, goods, and ship-from and ship-to addresses) through
 * Entity Framework contexts over three SQLite connections: the main EvlaViaDB store plus the
 * EvlaViaIn and EvlaViaOut stores. Reads and searches go to EvlaViaDB. Update first stamps the
 * request id onto every child object, then writes the children to EvlaViaDB, then wipes EvlaViaIn
 * and EvlaViaOut and writes the same objects into EvlaViaIn. Every method opens and disposes its
 * own context, so nothing is shared between calls except the objects passed in.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Models;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class ShipRequestRepository_SQLite {
        /// <summary>
        /// Stamps CreatedDate with local time and saves the request; EF6 Add also marks any
        /// untracked related objects reachable from it as new, so children already attached to the
        /// request are inserted with it.
        /// </summary>
        public void Insert(ShipRequest_SQLite shipRequest) {
            try {
                using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    shipRequest.CreatedDate = DateTime.Now;
                    context.ShipRequests.Add(shipRequest);
                    context.SaveChanges();
                }
            }
            catch (DbEntityValidationException) {
                throw;
            }
            catch (Exception) {
                throw;
            }
        }

        public void Update(ShipRequest_SQLite shipRequest) {
            try {
                // Every carrier except CynezaEasyPost is copied onto the shipment information, so
                // for EasyPost the shipment information keeps whatever carrier it already had.
                if (shipRequest.Carrier != Carriers.CynezaEasyPost.ToString())
                {
                    shipRequest.ShipmentInformation.Carrier = shipRequest.Carrier;
                }

                // Order matters: foreign keys must be set before the children are added, because
                // the inserts below add the child rows directly rather than through the request.
                // Every single-object child must be non-null here, or AttachShipRequestId throws.
                AttachShipRequestId(shipRequest);
                InsertIntoConfigurationDB(shipRequest);
                // Runs after the EvlaViaDB save, so a failure there leaves EvlaViaIn and
                // EvlaViaOut untouched.
                InsertIntoEvlaViaInDB(shipRequest);
            }
            catch (DbEntityValidationException) {
                throw;
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Same as Update but skips both the carrier copy and the EvlaViaDB write; it only
        /// refreshes EvlaViaIn (and empties EvlaViaOut) from the given request.
        /// </summary>
        public void LogViewerUpdate(ShipRequest_SQLite shipRequest) {
            try {
                AttachShipRequestId(shipRequest);
                InsertIntoEvlaViaInDB(shipRequest);
            }
            catch (DbEntityValidationException) {
                throw;
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Adds every child as a new row in EvlaViaDB in one SaveChanges. Goods are always written
        /// here, unlike the EvlaViaIn copy, and Importer is not written at all.
        /// </summary>
        private void InsertIntoConfigurationDB(ShipRequest_SQLite shipRequest) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Parcels.AddRange(shipRequest.Parcels);
                context.ShipmentInformations.Add(shipRequest.ShipmentInformation);
                context.ASNs.Add(shipRequest.ASN);
                context.InternationalDocumentations.Add(shipRequest.InternationalDocumentation);
                context.InternationalCompliances.Add(shipRequest.InternationalCompliance);
                context.InternationalGoods.AddRange(shipRequest.InternationalGoods);
                context.ShipFroms.Add(shipRequest.ShipFrom);
                context.ShipToes.Add(shipRequest.ShipTo);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Orders and their details are eager-loaded in the query; the remaining parts are fetched
        /// by separate queries in LoadShipRequestObjects on the same context. Passing isReShip true
        /// also loads the ASN.
        /// </summary>
        public ShipRequest_SQLite GetShipRequestByPK(long shipRequestId, bool isReShip = false) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                var shipRequest = context.ShipRequests
                    .Include(sr => sr.Orders)
                    .Include(sr => sr.Orders.Select(p=>p.OrderDetails))
                    .FirstOrDefault(p => p.Id == shipRequestId);
                if (shipRequest == null) {
                    return null;
                }

                LoadShipRequestObjects(context, shipRequest, isReShip);

                return shipRequest;
            }
        }

        /// <summary>
        /// Sets ShipRequest_Id on each child so the rows added later link to this request; a null
        /// collection or null single child (ShipmentInformation, ASN, InternationalDocumentation,
        /// InternationalCompliance, ShipTo, ShipFrom) throws NullReferenceException.
        /// </summary>
        private void AttachShipRequestId(ShipRequest_SQLite shipRequest) {
            foreach (var item in shipRequest.Parcels) {
                item.ShipRequest_Id = shipRequest.Id;
            }

            shipRequest.ShipmentInformation.ShipRequest_Id = shipRequest.Id;
            shipRequest.ASN.ShipRequest_Id = shipRequest.Id;
            shipRequest.InternationalDocumentation.ShipRequest_Id = shipRequest.Id;
            shipRequest.InternationalCompliance.ShipRequest_Id = shipRequest.Id;

            foreach (var item in shipRequest.InternationalGoods) {
                item.ShipRequest_Id = shipRequest.Id;
            }

            shipRequest.ShipTo.ShipRequest_Id = shipRequest.Id;
            shipRequest.ShipFrom.ShipRequest_Id = shipRequest.Id;
        }

        /// <summary>
        /// EvlaViaIn and EvlaViaOut are emptied first, so afterwards EvlaViaIn holds only this one
        /// request's children.
        /// </summary>
        private void InsertIntoEvlaViaInDB(ShipRequest_SQLite shipRequest) {
            ClearSQLiteDB(ConnectionString.EvlaViaIn);
            ClearSQLiteDB(ConnectionString.EvlaViaOut);

            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaIn)) {
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Parcels.AddRange(shipRequest.Parcels);
                context.ShipmentInformations.Add(shipRequest.ShipmentInformation);
                context.ASNs.Add(shipRequest.ASN);
                context.InternationalDocumentations.Add(shipRequest.InternationalDocumentation);
                context.InternationalCompliances.Add(shipRequest.InternationalCompliance);
                // Goods rows reach EvlaViaIn only when the request is international and an invoice
                // is requested; otherwise that table stays empty after the clear.
                if (shipRequest.IsInternational && shipRequest.InternationalDocumentation.IsCreateAnInvoice){
                    context.InternationalGoods.AddRange(shipRequest.InternationalGoods);
                }
                
                context.ShipFroms.Add(shipRequest.ShipFrom);
                context.ShipToes.Add(shipRequest.ShipTo);
                // Importer is optional here: a null importer is skipped instead of being added.
                if (shipRequest.Importer!=null)
                {
                    context.Importers.Add(shipRequest.Importer);
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes every row of every listed table in the database named by the connection string.
        /// Each table is loaded into memory first so RemoveRange can mark the rows, and those
        /// deletions reach the database only at SaveChanges.
        /// </summary>
        private void ClearSQLiteDB(string connectionString) {
            using (var context = new ConfigContext_SQLite(connectionString)) {
                context.Configuration.AutoDetectChangesEnabled = false;
                context.ShipRequests.RemoveRange(context.ShipRequests.ToList());
                // ExecuteSqlCommand runs at once, before the SaveChanges below, so Parcel and
                // InternationalDocumentation are emptied even if the later save throws. The table
                // names in the SQL must match the schema.
                context.Database.ExecuteSqlCommand("delete from Parcel");
                context.ShipmentInformations.RemoveRange(context.ShipmentInformations.ToList());
                context.Orders.RemoveRange(context.Orders.ToList());
                context.OrderDetails.RemoveRange(context.OrderDetails.ToList());
                context.ASNs.RemoveRange(context.ASNs.ToList());
                context.Database.ExecuteSqlCommand("delete from InternationalDocumentation");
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
        /// Pairs each request with every shipment-information row carrying its id, keeps pairs
        /// whose shipment information is non-null and whose status equals the Failed name, and
        /// returns the requests. A request with two matching shipment rows appears twice.
        /// </summary>
        public List<ShipRequest_SQLite> GetFailedTransactionByERPResultReporter() {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                // The enum name is read into a local so the query compares against a plain string
                // value.
                var failedStatus = ShipmentStatus.Failed.ToString();
                return context.ShipRequests
                        .SelectMany(shipRequest => context.ShipmentInformations.DefaultIfEmpty().Where(p => p.ShipRequest_Id == shipRequest.Id)
                            , (shipRequest, shipmentInformation) => new { shipRequest, shipmentInformation })
                        .Where(h => h.shipmentInformation != null
                                    && h.shipRequest.Status == failedStatus).Select(h => h.shipRequest).ToList();
            }
        }

        /// <summary>
        /// Builds one query joining requests to their shipment information and their parent orders
        /// (IsParent true), narrows it with each filter that is set, runs it, then rewrites display
        /// fields in memory. A request with two parent orders or two shipment rows yields one row
        /// per pair.
        /// </summary>
        public List<ShipRequestModel> Search(LogViewerFilter filters) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Configuration.LazyLoadingEnabled = false;
                // Lazy loading is off above, so only the projected columns are read; the
                // ShipRequestModel is filled directly from the joined rows.
                var ShipRequests = context.ShipRequests.SelectMany(shipRequest => context.ShipmentInformations.DefaultIfEmpty().Where(p => p.ShipRequest_Id == shipRequest.Id)
                        , (shipRequest, shipmentInformation) => new
                        { shipRequest, shipmentInformation })
                    .SelectMany(h => context.Orders.DefaultIfEmpty().Where(p => p.ShipRequest_Id == h.shipRequest.Id && p.IsParent == true)
                        , (h, order) => new ShipRequestModel()
                        {
                            Id = Convert.ToInt32(h.shipRequest.Id),
                            Status = h.shipRequest.Status,
                            Carrier = h.shipmentInformation.Carrier,
                            CreatedDate = h.shipRequest.CreatedDate,
                            ParentOrderId = order.OrderId,
                            CreatedDateStr = h.shipmentInformation.ShipDate,
                            CustomerNumber = order.CustomerNumber,
                            IsMultiOrder = h.shipRequest.IsMultiOrder,
                            ServiceName = h.shipmentInformation.ServiceName,
                            IsInternational = h.shipRequest.IsInternational,
                            NumberOfParcels = h.shipmentInformation.NumberOfParcels,
                            IsAutomatedShipping= h.shipRequest.IsAutomatedShipping
                        });

                if (!string.IsNullOrEmpty(filters.OrderNo))
                {
                    // Contains becomes a substring match, so OrderNo "123" also matches a parent
                    // order "A1234".
                    ShipRequests = ShipRequests.Where(p => p.ParentOrderId.Contains(filters.OrderNo));
                }
                if (!string.IsNullOrEmpty(filters.CustomerNo))
                {
                    ShipRequests = ShipRequests.Where(p => p.CustomerNumber.Contains(filters.CustomerNo));
                }

                if (filters.Destination != DestinationType.All)
                {
                    var isInternational = filters.Destination == DestinationType.International;
                    ShipRequests = ShipRequests.Where(p => p.IsInternational == isInternational);
                }

                if (filters.OrderType != OrderType.All)
                {
                    var isMultiOrder = filters.OrderType == OrderType.Multi_Origin;
                    ShipRequests = ShipRequests.Where(p => p.IsMultiOrder == isMultiOrder);
                }

                // The three LTL carriers form the freight set. Freight keeps only those; Parcel
                // excludes those plus EasyPost, FedExShipManager and the empty string, and also
                // drops rows whose carrier is null or empty.
                if (filters.Shipment != ShipmentType.All)
                {
                    List<string> lstFreightCarriers = new List<string>();
                    lstFreightCarriers.Add(Carriers.CynezaSearsHomeLTL.ToString());
                    lstFreightCarriers.Add(Carriers.CynezaULTL.ToString());
                    lstFreightCarriers.Add(Carriers.CynezaMgLTL.ToString());
                    if (filters.Shipment == ShipmentType.Parcel)
                    {
                        lstFreightCarriers.Add(Carriers.CynezaEasyPost.ToString());
                        lstFreightCarriers.Add(Carriers.CynezaFedExShipManager.ToString());
                        lstFreightCarriers.Add("");
                        ShipRequests = ShipRequests.Where(p => !string.IsNullOrEmpty(p.Carrier)
                                                               && !lstFreightCarriers.Contains(p.Carrier));
                        
                    }
                    else if (filters.Shipment == ShipmentType.Freight)
                    {
                        ShipRequests = ShipRequests.Where(p => lstFreightCarriers.Contains((p.Carrier)));
                    }
                }

                

                // When only completed shipments are requested, the Completed status wins and
                // filters.Status is ignored.
                if (filters.ShowOnlyCompletedShipment) {
                    ShipRequests = ShipRequests.Where(p => p.Status == ShipmentStatus.Completed.ToString());
                }
                else {
                    if (!string.IsNullOrEmpty(filters.Status)) { ShipRequests = ShipRequests.Where(p => p.Status == filters.Status); }
                }

                if (!string.IsNullOrEmpty(filters.Carrier)) { ShipRequests = ShipRequests.Where(p => p.Carrier == filters.Carrier); }

                if (!string.IsNullOrEmpty(filters.FromDate)) {
                    DateTime fromDate;
                    // " 00:00" is appended so the range starts at the beginning of the given day;
                    // a value that does not parse skips this filter instead of failing.
                    if (DateTime.TryParse($"{filters.FromDate} 00:00", out fromDate)) {
                        ShipRequests = ShipRequests.Where(p => p.CreatedDate >= fromDate);
                    }
                }

                if (!string.IsNullOrEmpty(filters.ToDate)) {
                    DateTime toDate;
                    // " 23:59" is appended so the range includes the given day up to that minute;
                    // an unparsable value skips the filter.
                    if (DateTime.TryParse($"{filters.ToDate} 23:59", out toDate)) {
                        ShipRequests = ShipRequests.Where(p => p.CreatedDate <= toDate);
                    }
                }

                // The date filters above compare the request's own CreatedDate in SQL; the loop
                // below may then replace it with the parsed ShipDate, so a displayed date can
                // differ from the date that was filtered on.
                var EvlaViaRequestTransactions = ShipRequests.ToList();

                foreach (var item in EvlaViaRequestTransactions) {
                    // When ShipDate parses, it becomes CreatedDate; otherwise the stored
                    // CreatedDate stays. Either way CreatedDateStr is then rewritten as MM/dd/yyyy
                    // and the booleans become "Yes" or "No".
                    if (!string.IsNullOrWhiteSpace(item.CreatedDateStr))
                    {
                        DateTime dtCreatedDateTime=new DateTime();
                        if (DateTime.TryParse(item.CreatedDateStr, out dtCreatedDateTime))
                        {
                            item.CreatedDate = dtCreatedDateTime;
                        }
                    }
                    item.CreatedDateStr = $"{item.CreatedDate:MM/dd/yyyy}";
                    item.IsInternationalStr = item.IsInternational ? "Yes" : "No";
                    item.IsMultiOrderStr = item.IsMultiOrder ? "Yes" : "No";
                }

                // Sorting happens in memory after the query, newest id first.
                return EvlaViaRequestTransactions.OrderByDescending(p => p.Id).ToList();
            }
        }

        /// <summary>
        /// Returns false when no request has the id; otherwise removes only the request row, and
        /// whether children go too depends on the database schema.
        /// </summary>
        public bool Delete(long Id) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                var shipRequest = context.ShipRequests.FirstOrDefault(p => p.Id == Id);
                if (shipRequest == null) { return false; }
                context.ShipRequests.Remove(shipRequest);
                context.SaveChanges();
            }

            return true;
        }

        /// <summary>
        /// Copies only IsVoid and Status onto the stored row. Change detection stays on in this
        /// context, so SaveChanges sees the edits; a missing id returns silently.
        /// </summary>
        public void UpdateIsVoid(ShipRequest_SQLite shipRequest) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                var shipRequestDB = context.ShipRequests.FirstOrDefault(p => p.Id == shipRequest.Id);
                if (shipRequestDB == null) { return; }

                shipRequestDB.IsVoid = shipRequest.IsVoid;
                shipRequestDB.Status = shipRequest.Status;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Finds the shipment information by master tracking number, then its request with orders
        /// and details. The shipment information already found is attached before
        /// LoadShipRequestObjects so it is not queried again. Returns null if either lookup misses.
        /// </summary>
        public ShipRequest_SQLite LoadByTrackingNumber(string trackingNumber) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                var shipmentInformation = context.ShipmentInformations.FirstOrDefault(p => p.MasterTrackingNumber == trackingNumber);
                if(shipmentInformation == null) {
                    return null;
                }

                var shipRequest = context.ShipRequests
                    .Include(sr => sr.Orders)
                    .Include(sr => sr.Orders.Select(p => p.OrderDetails))
                    .FirstOrDefault(p => p.Id == shipmentInformation.ShipRequest_Id);
                if (shipRequest == null) {
                    return null;
                }

                shipRequest.ShipmentInformation = shipmentInformation;
                LoadShipRequestObjects(context, shipRequest, false);
                return shipRequest;
            }
        }

        public ShipRequest_SQLite LoadByParentOrderId(string parentOrderId) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                // Several shipment rows may share a parent order; the one with the highest id is
                // used.
                var shipmentInformation = context.ShipmentInformations.Where(p => p.ParentOrderId == parentOrderId).OrderByDescending(p => p.Id).FirstOrDefault();
                if (shipmentInformation == null) {
                    return null;
                }

                var shipRequest = context.ShipRequests
                    .Include(sr => sr.Orders)
                    .Include(sr => sr.Orders.Select(p => p.OrderDetails))
                    .FirstOrDefault(p => p.Id == shipmentInformation.ShipRequest_Id);
                if (shipRequest == null) {
                    return null;
                }

                shipRequest.ShipmentInformation = shipmentInformation;
                LoadShipRequestObjects(context, shipRequest, false);
                return shipRequest;
            }
        }

        /// <summary>
        /// Fills the request's parts from separate queries on the caller's context, which must
        /// still be open. ShipTo, ShipFrom and InternationalDocumentation take the first match and
        /// may be null; Parcels and InternationalGoods become lists, empty when none match.
        /// </summary>
        private void LoadShipRequestObjects(ConfigContext_SQLite context, ShipRequest_SQLite shipRequest, bool isReShip) {
            var shipRequestId = shipRequest.Id;

            //sometimes it load already
            if (shipRequest.ShipmentInformation == null) {
                shipRequest.ShipmentInformation = context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequest.Id);
            }

            shipRequest.ShipTo = context.ShipToes.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
            shipRequest.ShipFrom = context.ShipFroms.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
            shipRequest.Parcels = context.Parcels.Where(parcel => parcel.ShipRequest_Id == shipRequestId).ToList();
            shipRequest.InternationalDocumentation = context.InternationalDocumentations.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
            shipRequest.InternationalGoods = context.InternationalGoods.Where(internationalGoods => internationalGoods.ShipRequest_Id == shipRequestId).ToList();

            // The ASN is loaded only for a reship; otherwise the property keeps whatever value the
            // request already had.
            if (isReShip) {
                shipRequest.ASN = context.ASNs.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
            }
        }

        /// <summary>
        /// Counts joined request/order pairs whose OrderId equals the given id, so a request
        /// holding two such orders counts twice.
        /// </summary>
        public int GetCarrierShipRequestCount(string parentOrderId) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                var shipRequestTrans = context.ShipRequests
			               .Join(context.Orders, shipRequest => shipRequest.Id, order => order.ShipRequest_Id,
			                   (shipRequest, order) => new {shipRequest, order})
			               .Where(h => h.order.OrderId == parentOrderId)
			               .Select(h => h.shipRequest)
			               .Count();
                
                return shipRequestTrans;
            }
        }
        
        public List<Order_SQLite> GetOrdersByCarrierAndDate(string carrierName, DateTime shipmentDate) {
            
            // The window is half-open [shipmentDate, shipmentDate + 1 day); with a midnight
            // shipmentDate it covers exactly that calendar day.
            var shipmentDatePlusOne = shipmentDate.AddDays(1);
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                var orders = context.Orders
			               .Join(context.ShipRequests, order => order.ShipRequest_Id, shipRequest => shipRequest.Id,
			                   (order, shipRequest) => new {order, shipRequest})
			               .Where(h => h.shipRequest.Carrier == carrierName 
                          && h.shipRequest.CreatedDate >= shipmentDate 
                          && h.shipRequest.CreatedDate < shipmentDatePlusOne
                          && h.shipRequest.Status == ShipmentStatus.Completed.ToString()
                           ).Select(h => h.order).ToList();

                return orders;
            }
        }

        

        /// <summary>
        /// Finds every request owning a parcel whose ERPPackageId is in packIds, removes
        /// duplicates, and returns the one with the highest id along with its orders and first
        /// shipment information. Returns null when no parcel matches or packIds is empty.
        /// </summary>
        public ShipRequest_SQLite GetShipRequest(List<string> packIds) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                var shipRequestNew = context.Parcels.Join(context.ShipRequests, parcel => parcel.ShipRequest_Id, shipRequest => shipRequest.Id,
                                (parcel, shipRequest) => new { parcel, shipRequest })
                                .Where(h => packIds.Contains(h.parcel.ERPPackageId)).Select(h => h.shipRequest)
                                .Distinct()
                                .Include(sr => sr.Orders)
                                .OrderByDescending(p => p.Id).FirstOrDefault();
                if (shipRequestNew != null)
                {
                    shipRequestNew.ShipmentInformation = context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequestNew.Id);
                }
                return shipRequestNew;
            }
        }

        public List<ShipmentInformation_SQLite> GetShipmentInformationsByShipRequestId(long shipRequestId) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                return context.ShipmentInformations.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
            }
        }

        public List<Parcel_SQLite> GetParcelsByShipRequestId(long shipRequestId) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                return context.Parcels.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
            }
        }

        public List<ShipTo_SQLite> GetShipTosByRequestId(long shipRequestId) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                return context.ShipToes.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
            }
        }

        public ShipmentInformation_SQLite GetShipmentInformation(long shipRequestId) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                return context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
            }
        }
        
        /// <summary>
        /// Uses the count of existing requests for the order to build a suffix: with 2 existing,
        /// "A100" becomes "A100_3"; with none, the id is returned unchanged.
        /// </summary>
        public string GetUniqueOrderNumber(string orderId) {
            var counter = GetCarrierShipRequestCount(orderId);
            if (counter > 0) {
                counter += 1;
                return $"{orderId}_{counter}";
            }

            return orderId;
        }

        /// <summary>
        /// Replaces all goods rows in EvlaViaIn with the given list. The delete and the insert are
        /// two separate SaveChanges calls, so if the insert fails the table stays empty.
        /// </summary>
        public void ClearInternationGoodsAndPopulateCurrentInternationalGood(List<InternationalGood_SQLite> internationalGoods) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaIn)) {
                context.Configuration.AutoDetectChangesEnabled = false;
                context.InternationalGoods.RemoveRange(context.InternationalGoods.ToList());
                context.SaveChanges();

                context.InternationalGoods.AddRange(internationalGoods);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Empties the Parcel table in EvlaViaOut, not in the main store.
        /// </summary>
        public void ClearParcels() {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut)) {
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Parcels.RemoveRange(context.Parcels.ToList());
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Replaces the goods of one request in EvlaViaDB: the existing rows are deleted and saved
        /// first, then every incoming good gets the request id and is inserted.
        /// </summary>
        public void UpdateGoodsLines(long shipRequestId, List<InternationalGood_SQLite> internationalGoods) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                var internationalGoodsDB = context.InternationalGoods.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
                if (internationalGoodsDB != null) {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    context.InternationalGoods.RemoveRange(internationalGoodsDB);
                    context.SaveChanges();
                }

                foreach (var internationalGood in internationalGoods) {
                    internationalGood.ShipRequest_Id = shipRequestId;
                }

                context.InternationalGoods.AddRange(internationalGoods);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Replaces one request's parcels in EvlaViaDB, marks each new parcel
        /// AfterInboundTransformation, and sets NumberOfParcels on the shipment information to the
        /// new count. Convert.ToInt32 throws OverflowException for ids above int.MaxValue.
        /// </summary>
        public void UpdateParcelLines(long shipRequestId, List<Parcel_SQLite> parcels) {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB)) {
                var parcelsDB = context.Parcels.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
                if (parcelsDB != null) {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    context.Parcels.RemoveRange(parcelsDB);
                    context.SaveChanges();
                }

                foreach (var parcel in parcels) {
                    parcel.ShipRequest_Id = Convert.ToInt32(shipRequestId);
                    parcel.State = ShipRequestState.AfterInboundTransformation.ToString();
                }

                var shipmentInformationDB = context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
                if (shipmentInformationDB != null) {
                    // Change detection was turned off for the delete; it is turned back on so
                    // SaveChanges detects the NumberOfParcels edit on this tracked entity. With
                    // three parcels passed in, the count becomes 3.
                    context.Configuration.AutoDetectChangesEnabled = true;
                    shipmentInformationDB.NumberOfParcels = parcels.Count;
                }

                context.Parcels.AddRange(parcels);
                context.SaveChanges();
            }
        }
    }
}
