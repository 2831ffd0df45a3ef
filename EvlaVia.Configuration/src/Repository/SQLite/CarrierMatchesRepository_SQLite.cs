/*
 * Reads and prunes carrier match records in the EvlaVia database, which tie a match text to a
 * carrier service through CarrierService_Id. Every method opens its own ConfigContext_SQLite and
 * disposes it before returning, so no state is shared between calls. Lookups compare match text
 * without regard to case, and the two delete methods remove matches whose carrier is not in a
 * supplied list or whose service id no longer exists in CarrierServices.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
	public class CarrierMatchesRepository_SQLite
	{
		public List<CarrierMatch_SQLite> GetAll()
		{

			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				return _context.CarrierMatches.ToList();
			}
		}
		public CarrierMatch_SQLite GetByMatch(string match)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				// Both sides are lowercased and only the argument is trimmed, so " Ground " finds
				// a stored "ground" but not a stored "ground ". The first hit is returned, or null
				// when nothing matches.
				return _context.CarrierMatches.FirstOrDefault(p => p.Match.ToLower() == match.ToLower().Trim());
			}
		}
		
		public CarrierMatch_SQLite GetByCarrierServiceId(string carrierName, long carrierServiceId)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				// Both the service id and the carrier name of the linked service must agree, so an
				// id paired with the wrong carrier yields null.
				return  _context.CarrierMatches.FirstOrDefault(p => p.CarrierService_Id == carrierServiceId && p.CarrierService.Carrier == carrierName);
			}
		}

		public bool IsCarrierMatchPerLicenseCarrier(string match, List<string> lstSupportedCarriers)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				// Returns true as soon as at least one row has this match text and a linked
				// carrier in lstSupportedCarriers; an empty list therefore always gives false.
				if (_context.CarrierMatches.Where(carrierMatches => carrierMatches.Match.ToLower() == match.ToLower().Trim() && lstSupportedCarriers.Contains(carrierMatches.CarrierService.Carrier)).Count() == 0)
				{
					return false;
				}

				return true;
			}
		}

		public void DeleteCarrierMatchForUnSupportedCarriers(List<string> lstSupportedCarriers)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				// Keeps only matches whose carrier appears in the list, so passing an empty list
				// deletes every carrier match.
				var DeleteRecords = _context.CarrierMatches.Where(carrierMatches => lstSupportedCarriers.Contains(carrierMatches.CarrierService.Carrier) == false);

				_context.CarrierMatches.RemoveRange(DeleteRecords.ToList());
				_context.SaveChanges();
			}
		}

		public void RemoveCarrierMatchForDeletedCarrierService()
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
			{
				// The existing service ids are loaded into memory first, and the match query then
				// tests membership against that list to find matches whose service row is gone.
				var lstAvailableCarrierServicesIds = _context.CarrierServices.Select(p => p.Id).ToList();

				var DeleteRecords = _context.CarrierMatches.Where(carrierMatches => lstAvailableCarrierServicesIds.Contains(carrierMatches.CarrierService_Id) == false);

				_context.CarrierMatches.RemoveRange(DeleteRecords.ToList());
				_context.SaveChanges();
			}
		}
	}
}
