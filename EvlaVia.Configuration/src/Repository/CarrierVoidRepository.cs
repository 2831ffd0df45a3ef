using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Repository.SQLite;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
	public class CarrierVoidRepository : CarrierVoidRepository_SQLite
	{
		public CarrierVoid CreateNewObject(ShipRequest shipRequest, ShipResult shipResult, string carrier)
		{
			ShipmentInformation shipmentInformation = shipResult?.ShipmentInformation ?? shipRequest.ShipmentInformation;
			return new CarrierVoid
			{
				TrackingNumber = shipmentInformation.TrackingNumber,
				MasterTrackingNumber = shipmentInformation.MasterTrackingNumber,
				IsVoid = true,
				ShipDate = shipmentInformation.ShipDate,
				ParentOrderId = shipmentInformation.ParentOrderId,
				MultiOrderId = shipmentInformation.MultiOrderId,
				PublishedFreightCharge = shipmentInformation.ShipmentPublishedCharge,
				NegotiatedFreightCharge = shipmentInformation.ShipmentNegotiatedCharge,
				ParActualWeight = shipmentInformation.ShipActualWeight,
				IsProcessed = false,
				CarrierServiceName = carrier
			};
		}

		public bool IsAlreadyVoided(CarrierVoid carrierVoid, string carrier)
		{
			using (ConfigContext_SQLite _context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut))
			{
				return _context.CarrierVoids.Any(p => p.TrackingNumber == carrierVoid.TrackingNumber && p.CarrierServiceName == carrier && p.TrackingNumber != null && p.TrackingNumber != "");
			}
		}
	}
}
