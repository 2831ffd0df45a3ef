/*
 * Reads and edits carrier service rows in the EvlaVia database, each call using its own
 * short-lived ConfigContext_SQLite. Lookups go by id, API service id, service code or carrier. The
 * carrier list lookups filter on ServiceType, where a row typed Combination counts as both
 * domestic and international. Writes either copy selected fields onto a loaded row, add new rows
 * or remove rows. DeleteAll keeps FreightPOP services in place.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
	public class CarrierServicesRepository_SQLite
	{
		public CarrierService_SQLite GetCarrierServiceById(long carrierServiceId)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				return  _context.CarrierServices.FirstOrDefault(p => p.Id == carrierServiceId);
			}
		}
		public CarrierService_SQLite GetCarrierServiceByApiServiceId(string apiServiceId)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				return _context.CarrierServices.FirstOrDefault(p => p.ApiServiceId == apiServiceId);
			}
		}
		public CarrierService_SQLite GetCarrierServiceByApiServiceId(string apiServiceId,string carrier)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				// Unlike the one-argument overload, the API service id is compared
				// case-insensitively and the carrier must also match.
				return _context.CarrierServices.FirstOrDefault(p => p.ApiServiceId.ToUpper() == apiServiceId.ToUpper() && p.Carrier == carrier);
			}
		}
		public CarrierService_SQLite GetByServiceCode(string serviceCode, string carrier, string serviceType)
		{
            string combinationType = DestinationType.Combination.ToString();

            using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				// A Combination service satisfies any requested serviceType, so asking for
				// Domestic can return a row typed Domestic or Combination, whichever comes first.
				return  _context.CarrierServices.FirstOrDefault(p => p.ServiceCode == serviceCode && p.Carrier==carrier && 
				(p.ServiceType == serviceType || p.ServiceType == combinationType));
			}
		}
		public List<CarrierService_SQLite> GetAll()
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				return _context.CarrierServices.ToList();
			}
		}
		public List<CarrierService_SQLite> GetByCarrier(string carrierName)
		{	
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				return _context.CarrierServices.Where(p=>p.Carrier==carrierName).OrderBy(p=>p.ServiceName).ToList();
			}
		}
		public List<CarrierService_SQLite> GetByCarrier(string carrierName, string originCountry,bool isInternational)
		{
			string domesticDestinationType = DestinationType.Domestic.ToString();
			string combinationDestinationType = DestinationType.Combination.ToString();
			string internationalDestinationType = DestinationType.International.ToString();
			
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				// The query is built up and only runs at ToList, so the carrier filter and the
				// destination-type filter run together in one query.
				var lstCarrierService = _context.CarrierServices.Where(carrierService => carrierService.Carrier == carrierName);

				if(isInternational)
				{
					lstCarrierService = lstCarrierService.Where(p => p.ServiceType == internationalDestinationType || p.ServiceType == combinationDestinationType);
				}
				else
				{
                    lstCarrierService = lstCarrierService.Where(p => p.ServiceType == domesticDestinationType || p.ServiceType == combinationDestinationType);
                }


                List<CarrierService_SQLite> lst = lstCarrierService.ToList();

                // For UPS with a US origin, services typed International get "Worldwide " put
                // before their name, e.g. "Express" becomes "Worldwide Express". Only the returned
                // objects change; nothing is saved, since SaveChanges is never called.
                foreach (var p in lst)
                {
                    if (carrierName == Carriers.UPS.ToString() && originCountry.ToLower() == CountryHelper.USCountryName.ToLower())
                    {
                        if(p.ServiceType == DestinationType.International.ToString())
                        {
                            p.ServiceName = "Worldwide " + p.ServiceName;
                        }
                    }
                }
                // Sorting happens after the renaming, so prefixed services sort by their new
                // names, among the W entries.
                return lst.OrderBy(p => p.ServiceName).ToList();
            }
		}
		
		public void Update(CarrierService_SQLite carrierService)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				// Only ServiceName and ShipmentType are copied onto the stored row; other fields
				// of the argument are ignored.
				CarrierService_SQLite carrierServiceDb = _context.CarrierServices.FirstOrDefault(p => p.Id == carrierService.Id);
				carrierServiceDb.ServiceName = carrierService.ServiceName;
				carrierServiceDb.ShipmentType = carrierService.ShipmentType;
				_context.SaveChanges();
			}
		}
		 
		public long Insert(CarrierService_SQLite carrierService)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				_context.CarrierServices.Add(carrierService);
				_context.SaveChanges();
				// Id is read after SaveChanges so that the key assigned on insert is the one
				// returned.
				return carrierService.Id;
			}
		}
		public void InsertCarrierServices(List<CarrierService_SQLite> lstCarrierServices)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				_context.CarrierServices.AddRange(lstCarrierServices);
				_context.SaveChanges();
			}
		}

		public void DeleteAll()
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
                string freightPOPCarrier = EvlaVia.Common.Enums.Carriers.FreightPOP.ToString();

                // Every service except those of the FreightPOP carrier is removed, so FreightPOP
                // rows survive a full reset.
                var DeleteCarrierService = _context.CarrierServices.Where(p => p.Carrier != freightPOPCarrier);
				var DeleteCarrierServiceList = DeleteCarrierService.ToList();
				_context.CarrierServices.RemoveRange(DeleteCarrierServiceList);
				_context.SaveChanges();
			}
		}
		public void Delete(long Id)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				CarrierService_SQLite carrierServiceDb = _context.CarrierServices.FirstOrDefault(p => p.Id == Id);
				// A missing id is ignored rather than reported.
				if (carrierServiceDb == null)
					return;

				_context.CarrierServices.Remove(carrierServiceDb);
				_context.SaveChanges();
			}
		}

		public int CountCarrierServices()
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				// All rows are loaded and then counted in memory.
				return _context.CarrierServices.ToList().Count;
			}
		}
	}
}
