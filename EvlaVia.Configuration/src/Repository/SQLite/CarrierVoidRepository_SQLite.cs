/*
 * Stores and reads carrier void records in the EvlaViaOut database, each method opening its own
 * ConfigContext_SQLite. A record is keyed for duplicate checks by its tracking number together
 * with the carrier name kept in CarrierServiceName. Void state may be held either in the boolean
 * IsVoid or in the string IsVoidStr, and IsProcessed marks records that have been handled, which
 * GetAllVoided uses to return only pending voids.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
	public class CarrierVoidRepository_SQLite
	{
		public List<CarrierVoid_SQLite> GetAllVoided()
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut))
			{
				// A row counts as voided if either flag says so, IsVoid true or IsVoidStr "Y", and
				// only rows with IsProcessed false are returned.
				return (from p in _context.CarrierVoids
						where ((p.IsVoid == true || p.IsVoidStr == "Y") && p.IsProcessed == false)
						select p).ToList();
			}
		}

		public bool IsAlreadyVoided(CarrierVoid_SQLite carrierVoid, string carrier)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut))
			{
				//If carrier does not return value for particular field, then default value is taken as zero(0). So should not consider this field as criteria but considerTracking as unique column
				if (_context.CarrierVoids.Count(p => p.TrackingNumber == carrierVoid.TrackingNumber && p.CarrierServiceName == carrier && p.TrackingNumber != null && p.TrackingNumber != "") > 0)
				{
					return true;
				}
				return false;
			}
		}

		public void InsertAll(List<CarrierVoid_SQLite> lstCarrierVoid, string carrier)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut))
			{
				foreach (CarrierVoid_SQLite carrierVoid in lstCarrierVoid)
				{
					// Each entry is checked against rows already stored for the given carrier
					// argument, not the entry's own CarrierServiceName, and is skipped if that
					// tracking number exists. The single SaveChanges below writes all added rows
					// at once.
					if (_context.CarrierVoids.Count(p => p.TrackingNumber == carrierVoid.TrackingNumber && p.CarrierServiceName == carrier) <= 0)
						_context.CarrierVoids.Add(carrierVoid);
				}

				_context.SaveChanges();
			}
		}

		public void InsertOrUpdate(CarrierVoid_SQLite carrierVoid)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut))
			{
				// An Id above zero means an existing row, whose fields are overwritten one by one;
				// zero or less adds the object as a new row.
				if (carrierVoid.Id > 0)
				{
					CarrierVoid_SQLite carrierVoidDb = _context.CarrierVoids.FirstOrDefault(p => p.Id == carrierVoid.Id);
					carrierVoidDb.TrackingNumber = carrierVoid.TrackingNumber;
					carrierVoidDb.MasterTrackingNumber = carrierVoid.MasterTrackingNumber;
					carrierVoidDb.IsVoid = carrierVoid.IsVoid;
					carrierVoidDb.IsVoidStr = carrierVoid.IsVoidStr;
					carrierVoidDb.ShipDate = carrierVoid.ShipDate;
					carrierVoidDb.ParentOrderId = carrierVoid.ParentOrderId;
					carrierVoidDb.MultiOrderId = carrierVoid.MultiOrderId;
					carrierVoidDb.PublishedFreightCharge = carrierVoid.PublishedFreightCharge;
					carrierVoidDb.NegotiatedFreightCharge = carrierVoid.NegotiatedFreightCharge;
					carrierVoidDb.ParActualWeight = carrierVoid.ParActualWeight;
					carrierVoidDb.IsProcessed = carrierVoid.IsProcessed;
					carrierVoidDb.CarrierServiceName = carrierVoid.CarrierServiceName;
				}
				else
				{
					_context.CarrierVoids.Add(carrierVoid);
				}
				_context.SaveChanges();
			}
		}
	}
}
