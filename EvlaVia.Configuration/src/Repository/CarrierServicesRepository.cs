/*
 * Reads and writes carrier service rows through short-lived EvlaViaDBContext instances: each
 * public method opens its own context, runs one query or one save, and disposes it, so entities
 * returned here are no longer tracked once the call ends. Lookups pick services by Id, API service
 * id, or service code. Lists are filtered by carrier and by Domestic, International or Combination
 * service type, where Combination rows match either kind. Bulk updates and deletes split their
 * input into batches of 500, each batch in its own context and save.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class CarrierServicesRepository
    {
        /// <summary>
        /// Return CarrierService by Id
        /// </summary>
        /// <returns></returns>
        public CarrierService GetCarrierServiceById(long carrierServiceId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context
                        .CarrierServices
                        .FirstOrDefault(p => p.Id == carrierServiceId);
            }
        }

        /// <summary>
        /// Exact, case-sensitive-as-written match on ApiServiceId with no carrier filter, so when
        /// several carriers share an API id the first row found is returned.
        /// </summary>
        public CarrierService GetCarrierServiceByApiServiceId(string apiServiceId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context
                        .CarrierServices
                        .FirstOrDefault(p => p.ApiServiceId == apiServiceId);
            }
        }

        /// <summary>
        /// Upper-cases both sides of the ApiServiceId comparison so "abc" and "ABC" match, while
        /// Carrier must still match exactly.
        /// </summary>
        public CarrierService GetCarrierServiceByApiServiceId(string apiServiceId, string carrier)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context
                        .CarrierServices
                        .FirstOrDefault(p => p.ApiServiceId.ToUpper() == apiServiceId.ToUpper() && p.Carrier == carrier);
            }
        }

        public CarrierService GetByServiceCode(string serviceCode, string carrier, string serviceType)
        {
            // The enum name is turned into a plain string before the query, so the expression only
            // compares string columns with string values.
            var combinationType = DestinationType.Combination.ToString();
            
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // A Combination service matches whatever serviceType is asked for; if both a typed
                // row and a Combination row fit, the first row found is returned and it can be
                // either one.
                return context.CarrierServices
                        .FirstOrDefault(p => p.ServiceCode == serviceCode && p.Carrier == carrier && (p.ServiceType == serviceType || p.ServiceType == combinationType));
            }
        }

        /// <summary>
        /// Return All CarrierServices List 
        /// </summary>
        /// <returns></returns>
        public List<CarrierService> GetAll()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.CarrierServices.ToList();
            }
        }

        /// <summary>
        /// Return List by Carrier Name
        /// </summary>
        /// <param name="carrierName"></param>
        /// <returns></returns>
        public List<CarrierService> GetByCarrier(string carrierName)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Sorted by ServiceName so callers get a stable, alphabetical list for the
                // carrier.
                return context.CarrierServices
                .Where(p => p.Carrier == carrierName)
                .OrderBy(p => p.ServiceName)
                .ToList();
            }
        }

        /// <summary>
        /// Returns the carrier's services for one direction: International plus Combination when
        /// isInternational is true, otherwise Domestic plus Combination. For FedEx with a US
        /// origin, International names get a "Worldwide " prefix before sorting.
        /// </summary>
        public List<CarrierService> GetByCarrier(string carrierName, string originCountry, bool isInternational)
        {
            var domesticDestinationType = DestinationType.Domestic.ToString();
            var combinationDestinationType = DestinationType.Combination.ToString();
            var internationalDestinationType = DestinationType.International.ToString();

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = context.CarrierServices
                .Where(carrierService => carrierService.Carrier == carrierName);

                // Combination rows are kept in both branches, so they appear in domestic and
                // international lists alike.
                if (isInternational)
                    query = query.Where(p => p.ServiceType == internationalDestinationType || p.ServiceType == combinationDestinationType);
                else
                    query = query.Where(p => p.ServiceType == domesticDestinationType || p.ServiceType == combinationDestinationType);


                //Custom Logic
                var lstResult = query.ToList();
                // The renaming runs in memory after ToList and nothing is saved here, so the
                // prefix exists only in the returned objects, not in the table.
                foreach (var ret in lstResult)
                {
                    // originCountry is read only when the carrier is FedEx and at least one row
                    // came back; it is compared case-insensitively with
                    // CountryHelper.USCountryName.
                    if (carrierName == Carriers.FedEx.ToString() && originCountry.ToLower() == CountryHelper.USCountryName.ToLower())
                    {
                        // Only rows whose type is exactly International are renamed, so a
                        // Combination service keeps its plain name even in the international list.
                        if (ret.ServiceType == DestinationType.International.ToString())
                            ret.ServiceName = "Worldwide " + ret.ServiceName;
                    }
                }

                // Sorting happens after renaming, so a service "Priority" that becomes "Worldwide
                // Priority" sorts under W.
                return lstResult.OrderBy(p => p.ServiceName).ToList();
            }
        }

        /// <summary>
        /// Copies only ServiceName and ShipmentType onto the stored row; every other field of the
        /// argument is ignored, and an Id with no row makes the call return without saving.
        /// </summary>
        public void Update(CarrierService carrierService)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var carrierServiceEntity = context.CarrierServices.FirstOrDefault(p => p.Id == carrierService.Id);
                if (carrierServiceEntity == null)
                {
                    return;
                }

                carrierServiceEntity.ServiceName = carrierService.ServiceName;

                carrierServiceEntity.ShipmentType = carrierService.ShipmentType;

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Batched update of CarrierService by Id (500 rows per batch, one context and one SaveChanges per batch).
        /// </summary>
        public void UpdateRange(List<CarrierService> carrierServices)
        {
            if (carrierServices == null || carrierServices.Count == 0)
                return;

            const int batchSize = 500;
            // Example: 1,200 items give batches starting at 0, 500 and 1000 with 500, 500 and 200
            // items; each batch is saved on its own, so a failure in a later batch leaves earlier
            // batches saved.
            for (int i = 0; i < carrierServices.Count; i += batchSize)
            {
                var batch = carrierServices.Skip(i).Take(batchSize).ToList();
                var batchIds = batch.Select(p => p.Id).ToList();

                using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    // Rows are fetched by Id in one query per batch; GroupBy keeps ToDictionary
                    // from throwing if the same Id came back twice.
                    var entitiesById = context.CarrierServices
                        .Where(p => batchIds.Contains(p.Id))
                        .ToList()
                        .GroupBy(p => p.Id)
                        .ToDictionary(g => g.Key, g => g.First());

                    // Input items whose Id has no row are skipped silently; if an Id appears twice
                    // in one batch, the later item's values overwrite the earlier ones before the
                    // save.
                    foreach (var carrierService in batch)
                    {
                        if (entitiesById.TryGetValue(carrierService.Id, out var entity))
                        {
                            entity.ServiceName = carrierService.ServiceName;
                            entity.ShipmentType = carrierService.ShipmentType;
                        }
                    }

                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Insert carrierService Row
        /// </summary>
        /// <param name="carrierService"></param>
        /// <returns></returns>
        public long Insert(CarrierService carrierService)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.CarrierServices.Add(carrierService);
                context.SaveChanges();
                // Id is read after SaveChanges so it holds the key set during the save rather than
                // the caller's value.
                return carrierService.Id;
            }
        }

        /// <summary>
        /// Insert list of CarrierServices
        /// </summary>
        /// <param name="lstCarrierServices"></param>
        public void InsertCarrierServices(List<CarrierService> lstCarrierServices)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.CarrierServices.AddRange(lstCarrierServices);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Delete all CarrierServices
        /// </summary>
        public void DeleteAll()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Despite its name, rows whose Carrier is FreightPOP are kept; every other row is
                // loaded into memory and removed in one save.
                var freightPOPCarrier = Carriers.FreightPOP.ToString();
                context.CarrierServices.RemoveRange(context.CarrierServices.Where(p =>p.Carrier != freightPOPCarrier).ToList());
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Delete CarrierService by Id
        /// </summary>
        public void Delete(long Id)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                CarrierService CarrierService = context.CarrierServices.FirstOrDefault(p => p.Id == Id);
                if (CarrierService == null)
                {
                    return;
                }
                context.CarrierServices.Remove(CarrierService);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Delete multiple CarrierService rows by Id list in batches of 500.
        /// </summary>
        public void DeleteRange(List<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return;

            const int batchSize = 500;
            // Example: 1,001 ids run as batches of 500, 500 and 1; ids with no row are ignored,
            // and a batch matching no rows skips the save.
            for (int i = 0; i < ids.Count; i += batchSize)
            {
                var batchIds = ids.Skip(i).Take(batchSize).ToList();

                using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    var entities = context.CarrierServices
                        .Where(p => batchIds.Contains(p.Id))
                        .ToList();
                    if (entities.Count == 0)
                        continue;
                    context.CarrierServices.RemoveRange(entities);
                    context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Count carrierservices
        /// </summary>
        /// <returns></returns>
        public int CountCarrierServices()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Loads every row and counts them in memory, so the cost grows with the table
                // size.
                return context.CarrierServices.ToList().Count();
            }
        }
    }
}
